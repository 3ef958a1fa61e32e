/*
 * Describes chamber temperature settings as fixed-size, byte-packed structs that convert to and
 * from a flat byte array. stChamberInfo holds 5 stUnitChamber entries, each with 32 channel
 * entries, 32 temperature entries and a temperature range. ToByteArray marshals the struct to
 * bytes, and ToWritePtr overwrites it from bytes, both using the same sequential Pack = 1 layout.
 */
using System;
using System.Runtime.InteropServices;

namespace WbcsData
{
    // 온호 설정
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stChamberTemp
    {
        public byte Enabled;
        public byte dev;
        public byte aslot;
        public byte aport;

        public stChamberTemp(int init)
        {
            Enabled = 0;
            dev = 0;
            aslot = 0;
            aport = 0;
        }

    }

    // 채널 설정
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stChamberCh
    {
        public byte Enabled;
        public byte dev;
        public byte slot;

        public stChamberCh(int init)
        {
            Enabled = 0;
            dev = 0;
            slot = 0;
        }
    }
    // 챔버한개에 대한 설정
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stUnitChamber
    {
        public byte Enabled;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public stChamberCh[] Channel;     // 채널 설정


        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public stChamberTemp[] Temperature;   // 온도 설정

        public double TempMin;
        public double TempMax;

        /// <summary>
        /// Any init value gives the same result: disabled entries and a range of -1000 to 1000.
        /// </summary>
        public stUnitChamber(int init)
        {
            Enabled = 0;

            this.Channel = new stChamberCh[32];
            for (int i = 0; i < 32; i++)
            {
                this.Channel[i] = new stChamberCh(0);
            }
            this.Temperature = new stChamberTemp[32];
            for (int i = 0; i < 32; i++)
            {
                this.Temperature[i] = new stChamberTemp(0);
            }

            TempMin = -1000.0;
            TempMax = 1000.0;
        }

    }

    // 챔버 정보 구조체
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stChamberInfo
    {
        public byte Enabled;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public stUnitChamber[] chamber;

        public stChamberInfo(int init)
        {
            Enabled = 0;
            // Only this constructor fills the arrays; a default stChamberInfo has null arrays.
            chamber = new stUnitChamber[5];
            for (int i = 0; i < 5; i++)
            {
                chamber[i] = new stUnitChamber(0);
            }

        }
        public byte[] ToByteArray()
        {
            // With Pack = 1 a channel entry is 3 bytes and a temperature entry is 4, so one
            // chamber is 1 + 96 + 128 + 16 = 241 bytes and the whole struct is 1 + 5 × 241 = 1206
            // bytes.
            int rawsize = Marshal.SizeOf(this);
            byte[] rawdatas = new byte[rawsize];

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.StructureToPtr(this, buffer, false);
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);

            return rawdatas;
        }

        public void ToWritePtr(byte[] Arr)
        {
            GCHandle gch = GCHandle.Alloc(Arr, GCHandleType.Pinned);
            // Arr must hold at least 1206 bytes. It is pinned so its address stays fixed during
            // the read, and the whole struct is replaced.
            this = (stChamberInfo)Marshal.PtrToStructure(gch.AddrOfPinnedObject(), typeof(stChamberInfo));
            gch.Free();
        }
    }
}
