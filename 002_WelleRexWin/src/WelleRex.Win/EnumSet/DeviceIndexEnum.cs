/*
 * Numbers two readers from 1, so the default value 0 names no member.
 */
namespace WelleRex
{
    public enum DeviceIndexEnum
    {
        Reader1 = 1,
        Reader2 = 2,
    }
}
