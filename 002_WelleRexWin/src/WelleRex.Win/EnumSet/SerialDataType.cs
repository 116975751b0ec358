/*
 * Chooses whether serial data is treated as Hex (0) or Text (1).
 */
namespace WelleRex
{
    public enum SerialDataType
    {
        Hex,
        Text
    }
}
