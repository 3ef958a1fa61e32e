/*
 * Holds the progress bar value and status text of one grid row. A row built with a fixed text
 * keeps it until SetStatus replaces it with a conversion status. GetStatus then builds the text
 * from a resource string plus the stored percent for the reading, converting, splitting and
 * user-stopped states, or plus the error code for ERRCODE.
 */
using System;
using DataManager.Properties;

namespace DataManager.CommClass
{
    public enum eConvStatus
    {
        IDLE, READING, CONVERTING_II, SPLITTING, COMPLETE, OPENFAILED, UNSUPFILE, USERSTOPSAVED_II,
        FILECREATFAILED, ERRCODE
    }

    /// <summary>
    /// Progress of one file row in a grid: Value is the bar in percent (100 and above draws no
    /// bar). It either carries a fixed Text (graph legends) or a conversion status whose text
    /// GetStatus builds.
    /// </summary>
    public class StatusString
    {
        private int _Value;
        private double _Percent;
        private int _ErrorCode;

        public int Value
        {
            get { return _Value; }
            // Setting Value also sets _Percent to the same whole number, so callers that pass only
            // an int get a matching percent.
            set { _Value = value; _Percent = value; }
        }
        public eConvStatus Status { get; set; }
        public string Text { get; private set; }

        public StatusString(int value, string text)
        {
            Value = value;
            Text = text;
        }

        /// <summary>
        /// The int serves as both bar value and percent, so 40 with READING reads as the reading
        /// text followed by "(40.0%)".
        /// </summary>
        public StatusString(int value, eConvStatus status)
            : this(value, value, status)
        {
        }

        public StatusString(int value, double percent, eConvStatus status)
        {
            SetStatus(value, percent, status);
        }

        public void SetStatus(int value, double percent, eConvStatus status, int errorCode = 0)
        {
            Value = value;
            // This must come after the Value assignment, which resets _Percent; SetStatus(40,
            // 40.5, READING) keeps a bar of 40 but shows 40.5%.
            _Percent = percent;
            Status = status;
            _ErrorCode = errorCode;
            // Clearing Text makes GetStatus compose from Status instead of returning an earlier
            // legend text.
            Text = null;
        }

        public string GetStatus()
        {
            if (Text != null)
                return Text;
            switch (Status)
            {
                case eConvStatus.READING: return string.Format("{0} ({1:F1}%)", Resources.Reading_ddd, _Percent);
                case eConvStatus.CONVERTING_II: return string.Format("{0} ({1:F1}%)", Resources.Converting_ddd, _Percent);
                case eConvStatus.SPLITTING: return string.Format("{0} ({1:F1}%)", Resources.Splitting_ddd, _Percent);
                case eConvStatus.COMPLETE: return Resources.Complete;
                case eConvStatus.OPENFAILED: return Resources.Error_c_Open_failed;
                case eConvStatus.UNSUPFILE: return Resources.Unsupported_File_Format;
                case eConvStatus.USERSTOPSAVED_II: return string.Format("{0}, {1} ({2:F1}%)", Resources.User_Stop, Resources.Saved, _Percent);
                case eConvStatus.FILECREATFAILED: return Resources.File_creation_failed;
                case eConvStatus.ERRCODE: return string.Format(Resources.Error_Code_x, _ErrorCode);
                // IDLE and any unlisted value end here.
                default: return Resources.IDLE;
            }
        }

        public override string ToString()
        {
            return GetStatus();
        }
    }
}
