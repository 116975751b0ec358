/*
 * Names the five Windows registry root hives, numbered implicitly from ClassesRoot = 0.
 */
namespace WelleRex
{
    public enum RegistryType
    {
        ClassesRoot,
        CurrentUser,
        LocalMachine,
        Users,
        CurrentConfig
    }
}
