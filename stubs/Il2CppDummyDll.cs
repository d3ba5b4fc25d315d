// Stand-in for the Il2CppDummyDll attributes that mark the scripts' tokens and offsets: not the
// original assembly. They carry their strings and do nothing.
using System;

namespace Il2CppDummyDll
{
    public sealed class TokenAttribute : Attribute
    {
        public string Token;
    }

    public sealed class AddressAttribute : Attribute
    {
        public string RVA, Offset, VA, Slot;
    }

    public sealed class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }
}
