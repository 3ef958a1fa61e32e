/*
 * Fixed-layout structs with one-byte packing, so fields lie back to back without padding and each
 * marshalled size is the sum of its field sizes.
 */
using System;
using System.Runtime.InteropServices;

namespace WbcsData
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stVersion
    {
        public byte Major;
        public byte Minor;
        public byte Revision;
        public byte Build;

        #region :: 생성자/소멸자 ::
        public stVersion(byte major, byte minor, byte revision, byte build)
        {
            Major = major;
            Minor = minor;
            Revision = revision;
            Build = build;
        }
        #endregion
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stChannel
    {
        public byte Device;
        public byte Slot;

        /// <summary>
        /// Two bytes, Device then Slot.
        /// </summary>
        public byte[] ToByteArray()
        {
            return new byte[]{Device,Slot};
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stAuxPort
    {
        public byte Enable;
        public Int32 Device;
        public Int32 Slot;
        public Int32 Port;

        /// <summary>
        /// Copies the struct out through a temporary unmanaged buffer. With Pack 1 the result is 13
        /// bytes: Enable, then Device, Slot and Port as four-byte integers in the machine's native
        /// byte order.
        /// </summary>
        public byte[] ToByteArray()
        {
            int length = System.Runtime.InteropServices.Marshal.SizeOf(this);
          
            byte[] arrBytes = new byte[length];
            IntPtr ptr = Marshal.AllocHGlobal(length);

            Marshal.StructureToPtr(this, ptr, false);
            Marshal.Copy(ptr, arrBytes, 0, length);
            Marshal.FreeHGlobal(ptr);

            return arrBytes;
        }
    }
}
