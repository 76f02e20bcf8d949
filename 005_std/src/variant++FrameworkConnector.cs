/// <summary>
/// Reserves 320 bytes and names only a GenericDocument at offset 136. That field spans bytes 136
/// through 311 (136 + 176 = 312), and every other byte stays unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 320)]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct FrameworkConnector {
    [System.Runtime.InteropServices.FieldOffset(136)]
    public GenericDocument clipboard;
}
