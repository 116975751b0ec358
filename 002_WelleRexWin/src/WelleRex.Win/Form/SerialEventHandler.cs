/*
 * Handler type with no sender parameter; all context arrives in SerialEventArgs.
 */
using System.Windows.Forms;

namespace WelleRex
{
    public delegate void SerialEventHandler(SerialEventArgs args);
}
