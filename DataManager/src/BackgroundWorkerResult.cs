/*
 * Three small holder classes with no behaviour beyond their constructors. BackgroundWorkerResult
 * carries a result string plus either up to two opaque user objects or an error flag and file
 * name. Each of its constructors fills the members it does not take with fixed defaults: Error
 * false, user data null, FileName empty. GridRowFlag pairs an arbitrary data object with a
 * UnitRawDataBase record and a modified flag. DeleteUndo keeps a row index, a data index and an
 * object together.
 */
using System;

namespace DataManager
{
       public class BackgroundWorkerResult
        {
            /// <summary>
            /// Every setter is private, so a result is fixed once constructed.
            /// </summary>
            public string Result { get; private set; }
            public bool Error { get; private set; }
            public object UserData1 { get; private set; }
            public object UserData2 { get; private set; }
            public string FileName { get; private set; }
            public BackgroundWorkerResult(string result)
            {
                this.Result = result;
                this.Error = false;
                this.UserData1 = null;
                this.UserData2 = null;
                this.FileName = string.Empty;
            }
            public BackgroundWorkerResult(string result, object ud1)
            {
                this.Result = result;
                this.Error = false;
                this.UserData1 = ud1;
                this.UserData2 = null;
                this.FileName = string.Empty;
            }
            public BackgroundWorkerResult(string result, object ud1, object ud2)
            {
                this.Result = result;
                this.Error = false;
                this.UserData1 = ud1;
                this.UserData2 = ud2;
                this.FileName = string.Empty;
            }

            /// <summary>
            /// This is the only constructor that sets Error or FileName, and it leaves both user
            /// data slots null, so one result never holds user data and error information together.
            /// </summary>
            public BackgroundWorkerResult(string result, bool error, string filename)
            {
                this.Result = result;
                this.Error = error;
                this.UserData1 = null;
                this.UserData2 = null;
                this.FileName = filename;
            }
        }

        public class GridRowFlag
        {
            public WbcsFile.Data.UnitRawDataBase RawDataBase { get; set; }
            public object Data { get; set; }
            public Boolean Modified { get; set; }

            /// <summary>
            /// Leaving out the third argument makes the row start unmodified.
            /// </summary>
            public GridRowFlag(object data, WbcsFile.Data.UnitRawDataBase rawDataBase, Boolean modified = false)
            {
                this.Data = data;
                this.RawDataBase = rawDataBase;
                this.Modified = modified;
            }

        }

        public class DeleteUndo
        {
            public int RowIndex { get; set; }
            public int DataIndex { get; set; }
            public object Data { get; set; }

            /// <summary>
            /// The index argument is stored as DataIndex, apart from RowIndex.
            /// </summary>
            public DeleteUndo(int rowIndex, int index, object data)
            {
                this.RowIndex = rowIndex;
                this.DataIndex = index;

                this.Data = data;
            }

        }

}
