/*
 * Checks that the device structs turn into a fixed byte layout and back. stRunChInfo goes out
 * through ToByteArray and back through CoSerialize.ByteArrToStruct, and stChamberInfo goes out
 * through ToByteArray and back through ToWritePtr.
 */
using System.Linq;
using CommonLib;
using WbcsData;
using Xunit;

namespace Program.Tests.WbcsData
{
    public class DeviceStructTests
    {
        [Fact]
        public void StructsTurnIntoTheirByteLayoutAndBack()
        {
            var ri = new stRunChInfo
            {
                sChannel = new stChannel { Device = 1, Slot = 2 },
                sAuxVPort = new stAuxPort { Enable = 1, Device = 3, Slot = 4, Port = 5 },
            };
            byte[] b = ri.ToByteArray();
            Assert.Equal(28, b.Length);
            // Channel Device and Slot are one byte each. The aux port is an Enable byte, then
            // Device, Slot and Port as four little-endian bytes each: 1, then 3,0,0,0, then
            // 4,0,0,0, then 5,0,0,0.
            Assert.Equal(new byte[] { 1, 2, 1, 3, 0, 0, 0, 4, 0, 0, 0, 5, 0, 0, 0 }, b.Take(15));
            Assert.Equal(new byte[] { 1, 2 }, ri.sChannel.ToByteArray());
            // The nested aux port's own 13 bytes match bytes 2 to 14 of the outer array, so no
            // padding separates the nested structs.
            Assert.Equal(b.Skip(2).Take(13), ri.sAuxVPort.ToByteArray());
            var back = CoSerialize.ByteArrToStruct<stRunChInfo>(b);
            Assert.Equal(5, back.sAuxVPort.Port);

            var ci = new stChamberInfo(0);
            ci.chamber[2].TempMax = 55.5;
            ci.chamber[4].Channel[31].slot = 7;
            byte[] cb = ci.ToByteArray();
            Assert.Equal(1206, cb.Length);
            var ci2 = new stChamberInfo();
            ci2.ToWritePtr(cb);
            Assert.Equal(55.5, ci2.chamber[2].TempMax);
            // TempMin was never set but reads back as -1000.0, so the value comes from the
            // stChamberInfo(0) constructor through the byte copy.
            Assert.Equal(-1000.0, ci2.chamber[2].TempMin);
            Assert.Equal(7, ci2.chamber[4].Channel[31].slot);
        }
    }
}
