namespace WelleRex
{
    /// <summary>
    /// The numbers 82 to 85 match the DeviceCategoryEnum members of the same names.
    /// </summary>
    public enum DualIReaderEnum
    {
        KSR_633D = 82,        // in2
        KSR_633R = 83,        // in2
        KSR_633C = 84,        // in2
        KSR_633S = 85,        // in2
    }
}
