/*
 * Turns incoming method calls into events: each public method packs its parameters into an object
 * array, wraps it in RmObjEventArgs and raises the matching static event, and the attached handler
 * does the actual work. Every field is static, so all RemoteServer instances, and every proxy to
 * one, share the same flags, lists, result slot and handlers. Handlers are attached by assigning
 * the EventHandler properties, and a method whose event has no handler does nothing. The two
 * methods that return data rely on their handler writing the result into Object during the
 * synchronous call. A shared lock keeps concurrent callers of those two methods from reading each
 * other's result.
 */
using System;
using System.Collections.Generic;

namespace WbcsIF
{
    /// <summary>
    /// Deriving from MarshalByRefObject means a caller in another application domain works through
    /// a proxy, and its calls run here on the published instance. Because every field below is
    /// static, creating more instances does not give separate state; they all read and write the
    /// same values.
    /// </summary>
    public class RemoteServer : MarshalByRefObject
    {
        /// <summary>
        /// Nothing in this class reads or changes this flag apart from its property, so its meaning
        /// comes entirely from whoever assigns it.
        /// </summary>
        static bool _Connected;
        public bool Connected
        {
            get { return _Connected; }
            set { _Connected = value; }
        }
        static string _ServerVersion;
        public string ServerVersion
        {
            get { return _ServerVersion; }
            set { _ServerVersion = value; }
        }
        /// <summary>
        /// Within this domain the list properties hand out the stored reference itself. Adding to
        /// or clearing the returned list therefore changes the shared list, and assigning a new
        /// list replaces it for every instance.
        /// </summary>
        static List<string> _SnList;
        public List<string> SnList
        {
            get { return _SnList; }
            set { _SnList = value; }
        }
        static List<object> _OrderInforList;
        public List<object> OrderInforList
        {
            get { return _OrderInforList; }
            set { _OrderInforList = value; }
        }
        static List<object> _DeviceConfigList;
        public List<object> DeviceConfigList
        {
            get { return _DeviceConfigList; }
            set { _DeviceConfigList = value; }
        }
        static object _ResStopSchItem;
        public object ResStopSchItem
        {
            get { return _ResStopSchItem; }
            set { _ResStopSchItem = value; }
        }
        /// <summary>
        /// Return slot for GetGMemory and GetSafetyInf, which read it right after raising their
        /// event, so their handlers must assign Object before returning. A value stays here until
        /// the next write, so a handler that skips the assignment makes the method return whatever
        /// was stored last.
        /// </summary>
        static object _Object;
        /// <summary>
        /// Serializes GetGMemory and GetSafetyInf so that one caller's raise-and-read cannot
        /// interleave with another's. The Object setter does not take this lock, so only writes
        /// made inside those handlers fall under it.
        /// </summary>
        static readonly object _ObjectLock = new object();
        public object Object
        {
            get { return _Object; }
            set { _Object = value; }
        }
        /// <summary>
        /// Typed as object, so a reader must check or cast to whatever type the writer stored.
        /// </summary>
        static object _ErrorMessage;
        public object ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }
        // Event routine
        static event EventHandler _SchFileSet;
        static event EventHandler _DataFileSet;
        static event EventHandler _SchModify;
        static event EventHandler _ScheduleSend;
        static event EventHandler _TestRun;
        static event EventHandler _TestPause;
        static event EventHandler _TestReRun;
        static event EventHandler _TestSkip;
        static event EventHandler _TestJump;
        static event EventHandler _TestStop;
        static event EventHandler _StandBySend;
        static event EventHandler _FilterCountSend;
        static event EventHandler _autoCalibModeSet;
        static event EventHandler _CalibSetConfig;
        static event EventHandler _CalibStart;
        static event EventHandler _CalibOut;
        static event EventHandler _CalibRest;
        static event EventHandler _CalibCtrl;
        static event EventHandler _CalibDataGet;
        static event EventHandler _CalibStaGet;
        static event EventHandler _DeviceConfigSave;
        static event EventHandler _ResStopSchGet;
        static event EventHandler _ResStopSchSet;
        static event EventHandler _GMemoryGet;
        static event EventHandler _GMemorySet;
        static event EventHandler _SetChambersInfo;
        static event EventHandler _SafetyInfGet;
        static event EventHandler _AuxVChSet;
        static event EventHandler _AuxTChSet;
        static event EventHandler _ResStartSet;
        static event EventHandler _ResCancelSet;

        /// <summary>
        /// Each handler property reads or replaces the whole static delegate. Assigning overwrites
        /// every handler attached before, and assigning null detaches all of them, after which the
        /// matching method returns without effect. Writing server.SchFileSet += h keeps earlier
        /// handlers, because it reads the delegate, combines it with h and writes the result back.
        /// </summary>
        public EventHandler SchFileSet
        {
            get { return _SchFileSet; }
            set { _SchFileSet = value; }
        }
        public EventHandler DataFileSet
        {
            get { return _DataFileSet; }
            set { _DataFileSet = value; }
        }
        public EventHandler SchModify
        {
            get { return _SchModify; }
            set { _SchModify = value; }
        }
        public EventHandler ScheduleSend
        {
            get { return _ScheduleSend; }
            set { _ScheduleSend = value; }
        }
        public EventHandler TestRun
        {
            get { return _TestRun; }
            set { _TestRun = value; }
        }
        public EventHandler TestPause
        {
            get { return _TestPause; }
            set { _TestPause = value; }
        }
        public EventHandler TestReRun
        {
            get { return _TestReRun; }
            set { _TestReRun = value; }
        }
        public EventHandler TestSkip
        {
            get { return _TestSkip; }
            set { _TestSkip = value; }
        }
        public EventHandler TestJump
        {
            get { return _TestJump; }
            set { _TestJump = value; }
        }
        public EventHandler TestStop
        {
            get { return _TestStop; }
            set { _TestStop = value; }
        }
        /// <summary>
        /// Backed by _StandBySend, the event that SendStandByValue raises, even though the property
        /// name differs.
        /// </summary>
        public EventHandler StandBySet
        {
            get { return _StandBySend; }
            set { _StandBySend = value; }
        }
        /// <summary>
        /// Backed by _FilterCountSend, the event that SendFilterCount raises.
        /// </summary>
        public EventHandler FilterCountSet
        {
            get { return _FilterCountSend; }
            set { _FilterCountSend = value; }
        }
        public EventHandler AutoCalibModeSet
        {
            get { return _autoCalibModeSet; }
            set { _autoCalibModeSet = value; }
        }
        public EventHandler CalibSetConfig
        {
            get { return _CalibSetConfig; }
            set { _CalibSetConfig = value; }
        }
        public EventHandler CalibStart
        {
            get { return _CalibStart; }
            set { _CalibStart = value; }
        }
        public EventHandler CalibOut
        {
            get { return _CalibOut; }
            set { _CalibOut = value; }
        }
        public EventHandler CalibRest
        {
            get { return _CalibRest; }
            set { _CalibRest = value; }
        }
        public EventHandler CalibCtrl
        {
            get { return _CalibCtrl; }
            set { _CalibCtrl = value; }
        }
        public EventHandler CalibDataGet
        {
            get { return _CalibDataGet; }
            set { _CalibDataGet = value; }
        }
        public EventHandler CalibStaGet
        {
            get { return _CalibStaGet; }
            set { _CalibStaGet = value; }
        }
        public EventHandler DeviceConfigSave
        {
            get { return _DeviceConfigSave; }
            set { _DeviceConfigSave = value; }
        }
        public EventHandler ResStopSchGet
        {
            get { return _ResStopSchGet; }
            set { _ResStopSchGet = value; }
        }
        public EventHandler ResStopSchSet
        {
            get { return _ResStopSchSet; }
            set { _ResStopSchSet = value; }
        }
        public EventHandler GMemoryGet
        {
            get { return _GMemoryGet; }
            set { _GMemoryGet = value; }
        }
        public EventHandler GMemorySet
        {
            get { return _GMemorySet; }
            set { _GMemorySet = value; }
        }
        public EventHandler SetChambersInfo
        {
            get { return _SetChambersInfo; }
            set { _SetChambersInfo = value; }
        }
        public EventHandler SafetyInfGet
        {
            get { return _SafetyInfGet; }
            set { _SafetyInfGet = value; }
        }
        public EventHandler ResStartSet
        {
            get { return _ResStartSet; }
            set { _ResStartSet = value; }
        }
        public EventHandler ResCancelSet
        {
            get { return _ResCancelSet; }
            set { _ResCancelSet = value; }
        }
        public EventHandler AuxVChSet
        {
            get { return _AuxVChSet; }
            set { _AuxVChSet = value; }
        }
        public EventHandler AuxTChSet
        {
            get { return _AuxTChSet; }
            set { _AuxTChSet = value; }
        }

        /// <summary>
        /// Every raise method has this shape: test the event for a handler, then invoke it
        /// synchronously on the caller's thread with the parameters in declared order. A handler
        /// casts Arguments to object[] and indexes it. For example, SetSchFile(new[]{1,2}, "a.sch")
        /// gives element 0 the int[] {1,2} and element 1 the string. If a handler throws, later
        /// handlers do not run and the exception returns to the caller.
        /// </summary>
        public void SetSchFile(int[] ch, string filename)
        {
            if (_SchFileSet != null)
            {
                _SchFileSet(this, new RmObjEventArgs(new object[] { ch, filename }));
            }
        }
        /// <summary>
        /// Unlike SetSchFile, the channel here is a single int, so element 0 unboxes as int, not
        /// int[].
        /// </summary>
        public void SetDataFile(int ch, string filename)
        {
            if (_DataFileSet != null)
            {
                _DataFileSet(this, new RmObjEventArgs(new object[] { ch, filename }));
            }
        }
        public void ModifySchedule(int ch, string datafile)
        {
            if (_SchModify != null) { _SchModify(this, new RmObjEventArgs(new object[] { ch, datafile })); }
        }
        /// <summary>
        /// Both SendSchedule overloads raise the same event with differently shaped arrays, so the
        /// handler must tell them apart. This one sends a one-element array holding int[], and the
        /// other sends two elements: a List&lt;ChannelInfor&gt; and a string.
        /// </summary>
        public void SendSchedule(int[] ch)
        {
            if (_ScheduleSend != null)
            {
                _ScheduleSend(this, new RmObjEventArgs(new object[] { ch }));
            }
        }
        /// <summary>
        /// Passing this overload across a remoting boundary needs List&lt;ChannelInfor&gt; to
        /// serialize, which ChannelInfor's Serializable attribute allows.
        /// </summary>
        public void SendSchedule(List<ChannelInfor> chinforlist, string filename)
        {
            if (_ScheduleSend != null)
            {
                _ScheduleSend(this, new RmObjEventArgs(new object[] { chinforlist, filename}));
            }
        }
        /// <summary>
        /// report is passed as a plain object, so the handler must know its real type to use it.
        /// </summary>
        public void RunTest(int[] ch, object report)
        {
            if (_TestRun != null)
            {
                _TestRun(this, new RmObjEventArgs(new object[] { ch, report}));
            }
        }
        public void ReRunTest(int[] ch)
        {
            if (_TestReRun != null)
            {
                _TestReRun(this, new RmObjEventArgs(new object[] { ch}));
            }
        }
        public void PauseTest(int[] ch)
        {
            if (_TestPause != null)
            {
                _TestPause(this, new RmObjEventArgs(new object[] { ch }));
            }
        }
        public void SkipTest(int[] ch)
        {
            if (_TestSkip != null)
            {
                _TestSkip(this, new RmObjEventArgs(new object[] { ch }));
            }
        }
        /// <summary>
        /// jumpstep is boxed as int in element 1, after the channel array in element 0.
        /// </summary>
        public void JumpTest(int[] ch, int jumpstep)
        {
            if (_TestJump != null)
            {
                _TestJump(this, new RmObjEventArgs(new object[] { ch, jumpstep }));
            }
        }
        public void StopTest(int[] ch)
        {
            if (_TestStop != null)
            {
                _TestStop(this, new RmObjEventArgs(new object[] { ch }));
            }
        }
        /// <summary>
        /// The order is serial, then max, then min, and both numbers are boxed as double, so
        /// unboxing them as float or decimal throws.
        /// </summary>
        public void SendStandByValue(string serial, double max, double min)
        {
            if (_StandBySend != null)
            {
                _StandBySend(this, new RmObjEventArgs(new object[] { serial, max, min }));
            }
        }
        /// <summary>
        /// filtercount is boxed as uint, so unboxing it with (int) throws InvalidCastException. The
        /// handler must cast to uint first and only then convert it.
        /// </summary>
        public void SendFilterCount(string serial, uint filtercount)
        {
            if (_FilterCountSend != null)
            {
                _FilterCountSend(this, new RmObjEventArgs(new object[] { serial, filtercount }));
            }
        }
        public void SetAutoCalibMode(bool enable)
        {
            if (_autoCalibModeSet != null)
            {
                _autoCalibModeSet(this, new RmObjEventArgs(new object[] { enable }));
            }
        }
        public void SetConfigCalib(object slotcfg, bool applydev)
        {
            if (_CalibSetConfig != null)
            {
                _CalibSetConfig(this, new RmObjEventArgs(new object[] { slotcfg, applydev }));
            }
        }
        /// <summary>
        /// The start flag is boxed as bool in element 1, after the int channel.
        /// </summary>
        public void StartCalib(int channel, bool start)
        {
            if (_CalibStart != null)
            {
                _CalibStart(this, new RmObjEventArgs(new object[] { channel, start }));
            }
        }
        /// <summary>
        /// ctrlmode and samptype arrive boxed as byte and irngidx as int, while CtrlCalib boxes its
        /// irngidx as byte. Code that handles both events needs a different cast for irngidx in
        /// each.
        /// </summary>
        public void OutCalib(int channel, byte ctrlmode, byte samptype, double value, int irngidx)
        {
            if (_CalibOut != null)
            {
                _CalibOut(this, new RmObjEventArgs(new object[] { channel, ctrlmode, samptype, value, irngidx}));
            }
        }
        public void RestCalib(int channel, bool cellOn)
        {
            if (_CalibRest != null)
            {
                _CalibRest(this, new RmObjEventArgs(new object[] { channel, cellOn}));
            }
        }
        /// <summary>
        /// The four elements are int, byte, byte and bool, in that order.
        /// </summary>
        public void CtrlCalib(int channel, byte ctrlmode, byte irngidx, bool cellOn)
        {
            if (_CalibCtrl != null)
            {
                _CalibCtrl(this, new RmObjEventArgs(new object[] { channel, ctrlmode, irngidx, cellOn }));
            }
        }
        public void GetCalibData(int channel)
        {
            if (_CalibDataGet != null)
            {
                _CalibDataGet(this, new RmObjEventArgs(new object[] { channel}));
            }
        }
        public void GetCalibSta(int channel)
        {
            if (_CalibStaGet != null)
            {
                _CalibStaGet(this, new RmObjEventArgs(new object[] { channel }));
            }
        }
        public void SaveDeviceConfig(string serial)
        {
            if (_DeviceConfigSave != null)
            {
                _DeviceConfigSave(this, new RmObjEventArgs(new object[] { serial}));
            }
        }
        public void GetResStopSch(string serial)
        {
            if (_ResStopSchGet != null)
            {
                _ResStopSchGet(this, new RmObjEventArgs(new object[] { serial}));
            }
        }
        /// <summary>
        /// The stop-schedule value is passed through untyped, and nothing in this class stores it
        /// in ResStopSchItem.
        /// </summary>
        public void SetResStopSch(int channel, object sResStopSch)
        {
            if (_ResStopSchSet != null)
            {
                _ResStopSchSet(this, new RmObjEventArgs(new object[] { channel, sResStopSch }));
            }
        }
        /// <summary>
        /// Returns null when no handler is attached. Otherwise the handler runs inside the lock and
        /// the value it stored in Object is returned. For example, when two clients call at once,
        /// the second waits until the first has read _Object before its own handler can overwrite
        /// it, so each gets its own result.
        /// </summary>
        public object GetGMemory(string serial, int index)
        {
            object objRet = null;
            if (_GMemoryGet != null)
            {
                lock (_ObjectLock)
                {
                    _GMemoryGet(this, new RmObjEventArgs(new object[] { serial, index }));
                    objRet = _Object;
                }
            }
            return objRet;
        }
        /// <summary>
        /// Despite returning nothing, this raises _GMemorySet with key and index in that order and
        /// does not touch _Object.
        /// </summary>
        public void SetGMemory(string key, int index)
        {
            if (_GMemorySet != null)
            {
                _GMemorySet(this, new RmObjEventArgs(new object[] { key, index }));
            }
        }
        public void SetChambersInf(string key)
        {
            if (_SetChambersInfo != null)
            {
                _SetChambersInfo(this, new RmObjEventArgs(new object[] { key }));
            }
        }
        /// <summary>
        /// Follows the same lock, raise and read pattern as GetGMemory, with the channel as the
        /// only element.
        /// </summary>
        public object GetSafetyInf(int channel)
        {
            object objRet = null;
            if (_SafetyInfGet != null)
            {
                lock (_ObjectLock)
                {
                    _SafetyInfGet(this, new RmObjEventArgs(new object[] { channel }));
                    objRet = _Object;
                }
            }
            return objRet;
        }

        /// <summary>
        /// Element 0 is the channel and element 1 the auxiliary channel number, both boxed as int.
        /// </summary>
        public void SetAuxVCh(int ch, int auxVch)
        {
            if (_AuxVChSet != null)
            {
                _AuxVChSet(this, new RmObjEventArgs(new object[] { ch, auxVch }));
            }
        }
        public void SetAuxTCh(int ch, int auxTch)
        {
            if (_AuxTChSet != null)
            {
                _AuxTChSet(this, new RmObjEventArgs(new object[] { ch, auxTch }));
            }
        }

        /// <summary>
        /// The channels travel as a List&lt;int&gt; here, not as the int[] used by the run and stop
        /// methods. dt is boxed as DateTime in element 1 and the report object is in element 2.
        /// </summary>
        public void SetResStart(List<int> chlist, DateTime dt, object report)
        {
            if (_ResStartSet != null)
            {
                _ResStartSet(this, new RmObjEventArgs(new object[] { chlist, dt, report }));
            }
        }

        /// <summary>
        /// Takes a single channel, so a handler cancelling several channels receives one event per
        /// call.
        /// </summary>
        public void SetResStartCancel(int ch)
        {
            if (_ResCancelSet != null)
            {
                _ResCancelSet(this, new RmObjEventArgs(new object[] { ch }));
            }
        }
    }

    /// <summary>
    /// Single payload type for every event raised above. RemoteServer always passes an object[],
    /// though the constructor accepts any object, and Arguments cannot be replaced after
    /// construction.
    /// </summary>
    public class RmObjEventArgs : EventArgs
    {
        public object Arguments { get; private set; }
        public RmObjEventArgs(object args)
        {
            Arguments = args;
        }
    }

    /// <summary>
    /// The Serializable attribute lets instances be copied by value when they cross a remoting
    /// boundary, as the SendSchedule list does.
    /// </summary>
    [Serializable]
    public class ChannelInfor
    {
        public int Ch { get; private set; }
        public int AuxVCh { get; private set; }
        public int TempCh { get; private set; }

        /// <summary>
        /// The three channel numbers are fixed here. The setters are private, so changing one means
        /// building a new instance.
        /// </summary>
        public ChannelInfor(int ch, int auxvch, int tempch)
        {
            Ch = ch;
            AuxVCh = auxvch;
            TempCh = tempch;
        }
    }
}
