using System;

internal struct HINSTANCE__
{
}

namespace Helper
{
    internal struct CharStr
    {
        // Pointer-sized, because Module stores a string's address at its start.
        public IntPtr Address;
    }
}
