using System;
using System.Runtime.InteropServices;

namespace WbcsData
{
    /// <summary>
    /// Pack = 1 puts the fields back to back with no padding. The bytes from ToByteArray follow
    /// field order and types exactly, so reordering or retyping a field changes the output.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stRunChInfo
    {
        public stChannel sChannel;
        public stAuxPort sAuxVPort;
        public stAuxPort sAuxTPort;
        /// <summary>
        /// Structure를 바이트로 변경하여 주는 함수
        /// </summary>
        /// <returns>variable size</returns>
        public byte[] ToByteArray()
        {
            // This is the unmanaged size under Pack = 1, not the managed size.
            int rawsize = Marshal.SizeOf(this);
            byte[] rawdatas = new byte[rawsize];

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            // fDeleteOld is false because the buffer is freshly allocated and holds no earlier
            // structure.
            Marshal.StructureToPtr(this, buffer, false);
            Marshal.Copy(buffer, rawdatas, 0, rawsize);
            Marshal.FreeHGlobal(buffer);

            return rawdatas;
        }
    }


    /// <summary>
    /// 시스템 설정정보 구조체
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stSysConfig
    {
        /// <summary>
        /// 시스템별 고유ID
        /// </summary>
        public byte ID;
        /// <summary>
        /// 기본 틱크
        /// <para>1tick = 100us</para>
        /// </summary>
        public uint BaseTick;
        /// <summary>
        /// 한시스템(KEY)에 연결된 채널수
        /// </summary>
        public byte ChannelCount;
        /// <summary>
        /// MUX 딜레이 시간
        /// <para>1DLY = 1tick</para> 
        /// </summary>
        public uint MuxDelay;
        /// <summary>
        /// 스태킹 안정화 대기시간
        /// </summary>
        public int RelayDelay;
        /// <summary>
        /// 자동 스태킹 스텐바이에서 동작할 최대전류량(A)
        /// </summary>
        public double StandByMax;
        /// <summary>
        /// 자동 스태킹 스텐바이에서 동작할 최소전류량(A)
        /// </summary>
        public double StandByMin;
        /// <summary>
        /// MovingFilter
        /// </summary>
        public uint FilterCount;
        /// <summary>
        /// 동작 전류 제한에 도달후 발생되어하는 Fail Count
        /// </summary>
        public uint FailCount;
        /// <summary>
        /// SUBKEY 형식일때 SUBKEY에 연결될 유닛에 정보 (DEV 0 : SLOT 0)
        /// </summary>
        public stChannel sSingleCh;
        /// <summary>
        /// 시스템에 연결돈 디바이스 수
        /// </summary>
        public byte DeviceCount;
        /// <summary>
        /// 디바이스 설정 정보
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public stDevConfig[] sDeviceConfig;

        /// <summary>
        /// 시스템 설정 초기화
        /// </summary>        
        /// <param name="id">고유 ID</param>
        /// <param name="basetick">메인틱</param>
        /// <param name="muxdelay">MUX 딜레이</param>
        /// <param name="relaydelay">RELAY</param>        
        /// <param name="stbyMax">스텐바이 모드 동작 제한 전류</param>
        /// <param name="stbyMin">스텐바이 모드 동작 제한 전류</param>        
        /// <param name="fltCount">Moving필터 갯수</param>
        /// <param name="devicecount">연결된 노드 갯수</param>
        /// <param name="failCount">Range 정상값 설정</param>
        public stSysConfig(byte id, uint basetick,
            uint muxdelay, int relaydelay, double stbyMax, double stbyMin, uint fltCount,
            byte devicecount, uint failCount)
        {
            this.ID = id;
            BaseTick = basetick;
            // ChannelCount always starts at 0. It is not derived from devicecount.
            ChannelCount = 0;
            MuxDelay = muxdelay;
            RelayDelay = relaydelay;
            StandByMax = stbyMax;
            StandByMin = stbyMin;
            FilterCount = fltCount;
            FailCount = failCount;
            sSingleCh.Device = 0;
            sSingleCh.Slot = 0;

            DeviceCount = devicecount;
            // The array always gets 16 elements, because marshaling needs at least SizeConst
            // elements in a ByValArray. Only the first devicecount get stDevConfig(false). The
            // rest keep default values with null slot arrays.
            this.sDeviceConfig = new stDevConfig[16];
            // A devicecount above 16 throws IndexOutOfRangeException.
            for (int i = 0; i < devicecount; i++)
            {
                this.sDeviceConfig[i] = new stDevConfig(false);
            }
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stDevConfig
    {
        /// <summary>
        /// 메인보드 타입
        /// </summary>
        public eMainBoardType MainBoardType;

        /// <summary>
        /// 동작가능 유무
        /// </summary>
        public byte Enable;
        /// <summary>
        /// 보조보드 연결유무 (Wbcs 5000에서만 사용함)
        /// </summary>
        public byte AuxEnable;
        /// <summary>
        /// 보조보드 연결시 전압 보조보드가 연결될 PORT
        /// </summary>
        public int VoltPortIndex;
        /// <summary>
        /// 보조보드 연결시 S온도 보조보드가 연결될 PORT
        /// </summary>
        public int TempPortIndex;
        /// <summary>
        /// 노드내에 장착되어 있는 슬롯수
        /// </summary>
        public int SlotCount;
        /// <summary>
        /// 슬롯상세 구성
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public stSlotConfig[] sSlotConfig;
        /// <summary>
        /// 보조보드 슬롯상세구성 1번째 전압 2번째 온도
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public stAuxSlotCfg[] sAuxSlotConfig;

        /// <summary>
        /// 초기화
        /// </summary>
        public stDevConfig(bool enable)
        {
            MainBoardType = eMainBoardType.WBCS5000;
            Enable = (byte)(enable ? 1 : 0);
            AuxEnable = 0;
            // -1 is the initial port index, below any zero-based port.
            VoltPortIndex = -1;
            TempPortIndex = -1;
            SlotCount = 0;
            // These lengths, 8 slots and 2 aux slots, match their SizeConst. A shorter array makes
            // marshaling throw.
            this.sSlotConfig = new stSlotConfig[8];
            this.sAuxSlotConfig = new stAuxSlotCfg[2];
            for (int i = 0; i < 8; i++)
            {
                this.sSlotConfig[i] = new stSlotConfig(false);
            }

            this.sAuxSlotConfig[0] = new stAuxSlotCfg(false, eAuxType.Voltage);
            this.sAuxSlotConfig[1] = new stAuxSlotCfg(false, eAuxType.Temperature);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stSlotConfig
    {
        /// <summary>
        /// 사용유무
        /// </summary>
        public byte Enable;
        /// <summary>
        /// 채널 번호
        /// </summary>
        public int Channel;
        /// <summary>
        /// 상단 A Range 자동전환 비율
        /// </summary>
        public double AutoRngHigh;
        /// <summary>
        /// 하단 A Range 자동전환 비율
        /// </summary>
        public double AutoRngLow; //Auto Range 감도        
        /// <summary>
        /// Dummy 부하 설정
        /// </summary>
        public byte DummyControl;
        /// <summary>
        /// 약식더미 저항값
        /// </summary>
        public double DummyResValue;
        /// <summary>
        /// 전압 Range 변환 인덱스
        /// </summary>
        public byte HighVRngIdx;
        /// <summary>
        /// 전압 Range 상세
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public stRangeConfig[] sVRange;
        /// <summary>
        /// 전류 Range 변환 인덱스
        /// </summary>
        public byte HighIRngIdx;
        /// <summary>
        /// 전류 Range 상세
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public stRangeConfig[] sIRange;

        /// <summary>
        /// 초기화
        /// </summary>
        public stSlotConfig(bool enable)
        {
            this.Enable = (byte)(enable ? 1 : 0);
            Channel = -1;
            // Per the field docs these are ratios. Both stay fixed until changed, regardless of
            // range.
            AutoRngHigh = 0.95;
            AutoRngLow = 0.085;
            DummyControl = 0;
            DummyResValue = 10000;
            HighVRngIdx = 0;
            // The 3 voltage and 8 current ranges match their SizeConst. All start disabled with
            // zero limits and gains.
            this.sVRange = new stRangeConfig[3];
            for (int i = 0; i < 3; i++)
            {
                this.sVRange[i] = new stRangeConfig(false);
            }
            HighIRngIdx = 0;
            this.sIRange = new stRangeConfig[8];
            for (int i = 0; i < 8; i++)
            {
                this.sIRange[i] = new stRangeConfig(false);
            }
        }
    }

    /// <summary>
    /// Wbcs5000 보조보드 슬롯별 구성
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stAuxSlotCfg
    {
        /// <summary>
        /// 사용유무
        /// </summary>
        public byte Enable;
        /// <summary>
        /// 전압/온도 구분
        /// </summary>
        public eAuxType Type;
        /// <summary>
        /// 채널별 Active 유무
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public stAuxChCfg[] sAuxChCfg;

        /// <summary>
        /// 초기화
        /// </summary>
        public stAuxSlotCfg(bool enable, eAuxType type)
        {
            this.Enable = (byte)(enable ? 1 : 0);
            this.Type = type;
            // The 8 channel entries keep default field values. No constructor runs for them.
            sAuxChCfg = new stAuxChCfg[8];
        }
    }

    /// <summary>
    /// Range 별 설정정보
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct stRangeConfig
    {
        public byte Enable;
        public double ControlMax;
        public double ControlMin;
        public double ControlGain;
        public double ControlOffset;
        public double MeasureMax;
        public double MeasureMin;
        public double MeasureGain;
        public double MeasureOffset;
        public double Resolution;
        public double FailLimit;

        /// <summary>
        /// Every value starts at zero. A range used before it is filled in therefore has zero gain
        /// and zero limits.
        /// </summary>
        public stRangeConfig(bool enable)
        {
            this.Enable = (byte)(enable ? 1 : 0);
            ControlMax = 0;
            ControlMin = 0;
            ControlGain = 0;
            ControlOffset = 0;
            MeasureMax = 0;
            MeasureMin = 0;
            MeasureGain = 0;
            MeasureOffset = 0;
            Resolution = 0;
            FailLimit = 0;
        }
    }

    /// <summary>
    /// WBCS5000 VS WBCS2000에서 공통적으로 사용되는 구조체
    /// </summary>
    public class WbcsStruct
    {
        /// <summary>
        /// Wbcs Config 파일 ID값
        /// </summary>
        public const int ID_CONFIG = 0xA2;
        /// <summary>
        /// Wbcs Console ID값 12
        /// </summary>
        public const int ID_LENGTH = 12;
        /// <summary>
        /// NAND 메인 용량
        /// </summary>
        public const int NAND_MAIN_SIZE = 0x0800;

        /// <summary>
        /// MLC 메인 용량
        /// </summary>
        public const int MLC_MAIN_SIZE = 0x0200;

        /// <summary>
        /// 블록당 페이지수
        /// </summary>
        public const int NAND_PG_PER_BLK = 0x40;

        /// <summary>
        /// MLC SPARE 용량
        /// </summary>
        public const int MLC_SPARE_SIZE = 6;

        /// <summary>
        /// NAND 코드용량 (개수)
        /// </summary>
        public const int CODE_SEC_COUNT = 8;
    }
}
