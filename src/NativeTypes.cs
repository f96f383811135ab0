/*
 * Declares an empty native handle type and a struct holding an unmanaged address.
 */
using System;

internal struct HINSTANCE__
{
}

namespace Helper
{
    internal struct CharStr
    {
        public IntPtr Address;
    }
}
