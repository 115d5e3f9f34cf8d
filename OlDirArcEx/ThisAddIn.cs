namespace OlDirArcEx
{
    public partial class ThisAddIn
    {
        // Index of the profile chosen in the ribbon's drop-down, kept for the next mail window.
        internal int nSelArchiv = 0;
    }
}
