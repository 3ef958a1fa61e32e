/*
 * Loads a cell-test data file on a background worker, groups its records by cycle number into
 * CycleItem entries, and draws five graphs: measured voltage and current over time, voltage
 * profile, capacity per cycle, differential capacity and differential voltage. The analysis
 * settings live in _calcFactor and are copied to and from the numeric controls by
 * UpdateCalcFactor. Analysis() recomputes every CycleItem with those settings, and
 * ReDrawPlots/UpdateGraph rebuild the four cycle graphs from the list box selection. The two flags
 * _update and _updateCalcFactor stop event handlers from redrawing while the form changes controls
 * in code. Settings are read from Properties.Settings before a file is opened and written back
 * when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using WbcsFile.Data;
using WbcsFile.Sequence;
using WbcsFile.Sequence.Schedule;
using CommonLib;

namespace WELNOVAN
{
    public partial class frmDiffAnalysis : Form
    {
        /// <summary>
        /// While false, lbCycList_SelectedIndexChanged does nothing. btnCycleSelectAll_Click clears
        /// it so that selecting n items causes one redraw instead of n.
        /// </summary>
        private bool _update = true;
        /// <summary>
        /// Cleared only while UpdateCalcFactor(false) writes values into the controls, so that the
        /// ValueChanged events this causes do not start calcFactor_ValueChanged and run Analysis on
        /// half-updated settings.
        /// </summary>
        private bool _updateCalcFactor = true;
        /// <summary>
        /// Only set to false here and in the open handler, where it is also read to decide whether
        /// to ask the save question.
        /// </summary>
        private bool _prjChanged;
        /// <summary>
        /// Becomes true after the first file loads and stays true, even if a later open fails. It
        /// enables the export menus and the analysis command.
        /// </summary>
        private bool _opened;
        /// <summary>
        /// Path of the last file that loaded, null until then. It is handed to frmExportData.
        /// </summary>
        private string _filename;
        /// <summary>
        /// Shared analysis settings. Every CycleItem.Analysis call, the 3D plot forms (Coulomb flag
        /// only) and the export dialog read them, so the controls must be copied in before use.
        /// </summary>
        private CalcFactor _calcFactor;

        /// <summary>
        /// Order matters. _calcFactor must exist before LoadSetting writes into it, ChangeCapUnit
        /// reads the Coulomb flag that LoadSetting set, and UpdateCalcFactor(false) then shows the
        /// loaded values in the controls with recalculation suppressed.
        /// </summary>
        public frmDiffAnalysis()
        {
            InitializeComponent();
            Text = Properties.Resources.AppName;

            InitMemberVar();
            SetToolTip();

            LoadSetting();
            ChangeCapUnit();
            UpdateCalcFactor(false);
        }

        /// <summary>
        /// Same setup as the parameterless constructor, then starts loading the given file. Loading
        /// finishes asynchronously, after the constructor has returned.
        /// </summary>
        public frmDiffAnalysis(string filename)
        {
            InitializeComponent();
            Text = Properties.Resources.AppName;

            InitMemberVar();
            SetToolTip();

            LoadSetting();
            ChangeCapUnit();
            UpdateCalcFactor(false);

            FileOpenProc(filename);
        }

        //--- METHOD Start ---

        private void InitMemberVar()
        {
            // Gives a fresh settings object. LoadSetting later overwrites its fields from the
            // saved settings.
            _prjChanged = false;
            _opened = false;
            _calcFactor = new CalcFactor();
        }

        /// <summary>
        /// The three 3D buttons show only an image, so the tooltip is their only text.
        /// </summary>
        private void SetToolTip()
        {
            toolTipMain.SetToolTip(btnVP3DPlot, "Open 3D Graph");
            toolTipMain.SetToolTip(btnDC3DPlot, "Open 3D Graph");
            toolTipMain.SetToolTip(btnDV3DPlot, "Open 3D Graph");
        }

        /// <summary>
        /// Copies settings in one of two directions. With update true (the default) it reads the
        /// controls into _calcFactor. With false it writes _calcFactor into the controls. Q0 is
        /// kept divided by 1000, and also divided by 3.6 in Coulomb mode, so the round trip in both
        /// branches gives back the entered number.
        /// </summary>
        private void UpdateCalcFactor(bool update = true)
        {
            if (update)
            {
                _calcFactor.PreAvgFactor = (int)nudPreAvgFactor.Value;
                _calcFactor.PostAvgFactor = (int)nudPostAvgFactor.Value;
                _calcFactor.DV = siUnitTextdV.Value;
                _calcFactor.Mass = siunitTextMass.Value;
                _calcFactor.Q0 = (double)nudQo.Value;

                // Worked example: entry 1000 in mAh mode gives Q0 = 1.0. In Coulomb mode the same
                // entry gives 1000 / 3.6 / 1000 ≈ 0.2778. This line replaces the raw value
                // assigned just above.
                _calcFactor.Q0 = _calcFactor.Coulomb ? (double)nudQo.Value / 3.6 / 1000d : (double)nudQo.Value / 1000d;
            }
            else
            {
                // NumericUpDown.Value throws if a value lies outside Minimum/Maximum. Saved
                // averaging factors below 1, or a scaled Q0 above 1e9, would be rejected here.
                _updateCalcFactor = false;
                nudPreAvgFactor.Value = _calcFactor.PreAvgFactor;
                nudPostAvgFactor.Value = _calcFactor.PostAvgFactor;
                siUnitTextdV.Value = _calcFactor.DV;
                siunitTextMass.Value = _calcFactor.Mass;
                // Inverse of the read branch. Q0 = 1.0 shows as 1000 in mAh mode and as 3600 in
                // Coulomb mode, so switching units changes the displayed number while the stored
                // Q0 stays the same.
                nudQo.Value = _calcFactor.Coulomb ? (decimal)(_calcFactor.Q0 * 3.6 * 1000) : (decimal)_calcFactor.Q0 * 1000;
                _updateCalcFactor = true;
            }
        }

        //--- METHOD End ---

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes clears the flag. Yes leaves it set, and nothing else is
            // done with either answer before the file dialog opens.
            if (_prjChanged && MessageBox.Show("Unsaved datas are exist. Save?", 
                "RendaVik", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                _prjChanged = false;
            }

            // The filter lists the supported data extensions first, then all files. Whether a file
            // can be read is decided later by DataFileReader.Open in LoadFile.
            var fileOpen = new OpenFileDialog();
            fileOpen.Title = Properties.Resources.Open_Data_File;
            fileOpen.Filter = string.Format("{0} (*.wrd;*.rfd;*.sdo;*.sde;*.wdf;*.zmf)|*.wrd;*.rfd;*.sdo;*.sde;*.wdf;*.zmf|{1} (*.*)|*.*",
                Properties.Resources.Data_Files, Properties.Resources.All_Files);
            
            if (fileOpen.ShowDialog() == DialogResult.OK)
            {
                FileOpenProc(fileOpen.FileName);
            }
        }

        /// <summary>
        /// Does nothing if a load is already running, so a second request while busy is dropped
        /// rather than queued. Otherwise it clears the old measured plots and cycle list, and
        /// disables open, analysis and the tabs until bgworkerOpen_RunWorkerCompleted enables them
        /// again.
        /// </summary>
        private void FileOpenProc(string filename)
        {
            if (!bgworkerOpen.IsBusy)
            {
                Cursor = Cursors.WaitCursor;

                scPlotMeaVolt.ClearData();
                scPlotMeaCurr.ClearData();

                lbCycList.Items.Clear();
                smoothProgressBar.Value = 0;
                smoothProgressBar.CaptionVisible = false;

                tsslStatus.Text = "Opening...";
                openToolStripMenuItem.Enabled = false;
                btnDiffAnalysis.Enabled = false;
                differentialAnalysisToolStripMenuItem.Enabled = false;
                tcMain.Enabled = false;

                // The file name goes to DoWork as e.Argument. Everything after this point happens
                // in the worker callbacks.
                bgworkerOpen.RunWorkerAsync(filename);
            }
        }

        /// <summary>
        /// Reads every record of the file and returns { DataHeaderValues,
        /// List&lt;UnitReportGeneralData&gt; }. Callers cast the entries by position. It returns
        /// null when the reader cannot open the file. With bgWorker true it runs on the worker
        /// thread and reports progress through bgworkerOpen.
        /// </summary>
        private object[] LoadFile(string filename, bool bgWorker = false)
        {
            DataFileReader drFile = new DataFileReader();
            // Open failure gives null, which DoWork passes on as a null Result. The completed
            // handler turns that into the not-supported message.
            if (!drFile.Open(filename))
            {
                return null;
            }

            List<UnitReportGeneralData> urgdList = new List<UnitReportGeneralData>();
            int preProgress = -1;

            UnitReportGeneralData generalData = null;
            UnitReportCycleData cycleData = default(UnitReportCycleData);
            while (true)
            {
                // A record is kept unless the reader returns -2 or leaves generalData null. A -1
                // return still keeps that record and then ends the loop.
                int retValue = drFile.ReadDatas(ref generalData, ref cycleData, true);

                if (retValue != -2 &&
                    generalData != null)
                    urgdList.Add(generalData);

                if (retValue == -1)
                    break;
                
                // Report progress 
                if (bgWorker)
                {
                    // Percentage of the file consumed, for example position 512 of 2048 gives 25.
                    // Reporting only when the integer changes limits the UI updates to about 101
                    // per file, however many records there are.
                    int progress = (int)((double)drFile.FilePosition / (double)drFile.FileLength * 100.0);
                    if (progress != preProgress)
                    {
                        this.bgworkerOpen.ReportProgress(progress);
                        preProgress = progress;
                    }
                }

                // Sleep(0) gives up the rest of the time slice after each record, so a long read
                // does not monopolise the processor.
                System.Threading.Thread.Sleep(0);
            }
            
            // When the header has sequence data whose file name extension, lowercased, contains
            // "mo", every record is forced to cycle 0 and step 0. The whole file then becomes a
            // single CycleItem in SetCycleItem.
            SeqDataSet seqDataSet = drFile.DataHeaderValues.seqDataSet;
            if (drFile.IsHeader && seqDataSet != null && 
                Path.GetExtension(seqDataSet.FileName).ToLower().Contains("mo"))
            {
                foreach (UnitReportGeneralData urgd in urgdList)
                {
                    urgd.CycleNo = 0;
                    urgd.StepNo = 0;
                }
            }

            // The header is captured before Close so it can still be returned after the reader is
            // released.
            DataHeaderValues dhv = drFile.DataHeaderValues;
            drFile.Close();

            return new object[] { dhv, urgdList };
        }

        /// <summary>
        /// Rebuilds the cycle list box from the loaded records. BeginUpdate/EndUpdate keep it from
        /// repainting once per added item.
        /// </summary>
        private void SetCycleItem(DataHeaderValues dhv, List<UnitReportGeneralData> urgdList)
        {
            lbCycList.BeginUpdate();

            lbCycList.Items.Clear();

            // A file without sequence data (which LoadFile allows) has no report and keeps the mass.
            TestReport testReport = dhv.seqDataSet?.SeqDataList.FirstOrDefault()?.Report;
            // The mass from the file's first sequence report replaces the current mass.
            // UpdateCalcFactor(false) then shows it without starting a recalculation.
            if (testReport != null)
                _calcFactor.Mass = testReport.CellWeight;
            UpdateCalcFactor(false);

            // One CycleItem per distinct cycle number, each holding that cycle's records. No item
            // is selected yet, so the graphs stay empty until the completed handler selects one.
            foreach (var cycMap in GetUrgdListByCycle(urgdList))
            {
                int cycleNo = cycMap.Key;
                List<UnitReportGeneralData> urgdListOfCyc = cycMap.Value;
                CycleItem cycle = new CycleItem(cycleNo, urgdListOfCyc);
                lbCycList.Items.Add(cycle);
            }

            lbCycList.EndUpdate();
        }

        /// <summary>
        /// Groups records by CycleNo, keeping file order inside each group. Example: records with
        /// cycles 0,0,1,0 give {0: [r1,r2,r4], 1: [r3]}. An empty input gives an empty map.
        /// </summary>
        private Dictionary<int, List<UnitReportGeneralData>> GetUrgdListByCycle(List<UnitReportGeneralData> urgdList)
        {
            Dictionary<int, List<UnitReportGeneralData>> map = new Dictionary<int, List<UnitReportGeneralData>>();
            foreach (UnitReportGeneralData urgd in urgdList)
            {
                if (!map.ContainsKey(urgd.CycleNo))
                    map.Add(urgd.CycleNo, new List<UnitReportGeneralData>());

                map[urgd.CycleNo].Add(urgd);
            }

            return map;
        }

        /// <summary>
        /// Draws every record, not only the selected cycles, as voltage and current against elapsed
        /// test time in seconds. Both plots share the same X array.
        /// </summary>
        private void DrawMeasuredDataGraph(List<UnitReportGeneralData> urgdList)
        {
            List<double> timeList = new List<double>();
            List<double> voltList = new List<double>();
            List<double> currList = new List<double>();

            foreach (UnitReportGeneralData urgd in urgdList)
            {
                // TotalSeconds keeps fractions of a second, so samples closer together than one
                // second stay distinct on the time axis.
                timeList.Add(urgd.TestTime.TotalSeconds);
                voltList.Add(urgd.Voltage);
                currList.Add(urgd.Current);
            }

            scGraphRawData.BeginUpdate();
            scGraphRawData.ClearData();
            scPlotMeaVolt.PlotXY(timeList.ToArray(), voltList.ToArray());
            scPlotMeaCurr.PlotXY(timeList.ToArray(), currList.ToArray());
            scGraphRawData.EndUpdate();
        }

        /// <summary>
        /// One point per selected cycle at X = CycleNo + 1, so cycle 0 is drawn at 1. With nothing
        /// selected, both plots receive empty arrays.
        /// </summary>
        private void ReDrawCapacity()
        {
            List<double> cycNoList = new List<double>();
            List<double> chgCapList = new List<double>();
            List<double> dchgCapList = new List<double>();

            for (int i = 0; i < lbCycList.SelectedItems.Count; i++)
            {
                CycleItem cycItem = (CycleItem)lbCycList.SelectedItems[i];
                cycNoList.Add(cycItem.CycleNo + 1);
                chgCapList.Add(cycItem.ChargeSpecCap);
                dchgCapList.Add(cycItem.DischargeSpecCap);
            }

            scGraphCapacity.BeginUpdate();
            scGraphCapacity.ClearData();
            scPlotCapChg.PlotXY(cycNoList.ToArray(), chgCapList.ToArray());
            scPlotCapDchg.PlotXY(cycNoList.ToArray(), dchgCapList.ToArray());
            // Must come after the data is plotted and before EndUpdate, so the fixed range applies
            // to this redraw. With no selection it switches the axis to loose autoscale.
            SetXAixRangeCapGraph();
            scGraphCapacity.EndUpdate();
        }

        /// <summary>
        /// Joins the voltage-against-specific-capacity curves of all selected cycles into one
        /// charge series and one discharge series.
        /// </summary>
        private void ReDrawVoltProfile()
        {
            scGraphVoltProfile.BeginUpdate();
            scGraphVoltProfile.ClearData();

            // Returning early after ClearData leaves the graph empty when nothing is selected.
            // EndUpdate must still be called to balance BeginUpdate.
            if (lbCycList.SelectedItems.Count == 0)
            {
                scGraphVoltProfile.EndUpdate();
                return;
            }

            List<double> chgSpcCapList = new List<double>();
            List<double> chgVList = new List<double>();
            List<double> dchgSpcCapList = new List<double>();
            List<double> dchgVList = new List<double>();

            for (int i = 0; i < lbCycList.SelectedItems.Count; i++)
            {
                CycleItem cycItem = (CycleItem)lbCycList.SelectedItems[i];

                chgSpcCapList.AddRange(cycItem.ChargeSpecCapList);
                chgVList.AddRange(cycItem.ChargeVoltList);

                dchgSpcCapList.AddRange(cycItem.DischargeSpecCapList);
                dchgVList.AddRange(cycItem.DischargeVoltList);

                // Between cycles a point with NaN X is inserted. These plots have
                // ProcessSpecialValues set, so the line breaks there instead of joining the end of
                // one cycle to the start of the next. Its Y copies the series' first value, or 0
                // if there is none, so the gap point stays inside the normal Y range. Example:
                // cycles with 3 and 2 points give 6 points, the fourth being the gap.
                if (i < lbCycList.SelectedItems.Count - 1)
                {
                    chgSpcCapList.Add(double.NaN);
                    chgVList.Add(chgVList.Count > 0 ? chgVList[0] : 0);

                    dchgSpcCapList.Add(double.NaN);
                    dchgVList.Add(dchgVList.Count > 0 ? dchgVList[0] : 0);
                }
            }

            // Fixes the axes to the combined data before plotting, so charge and discharge share
            // one scale.
            AdjustRange(xAxisVP, yAxisVP, chgSpcCapList, chgVList, dchgSpcCapList, dchgVList);

            scPlotChgVP.PlotXY(chgSpcCapList.ToArray(), chgVList.ToArray());
            scPlotDchgVP.PlotXY(dchgSpcCapList.ToArray(), dchgVList.ToArray());
            scGraphVoltProfile.EndUpdate();
        }

        /// <summary>
        /// Sets fixed X and Y ranges covering both series with 5% padding on each side. X ignores
        /// the NaN gap points, Y uses the lists as they are. If any step throws, for example Max on
        /// a series that is empty after NaN removal, both axes go back to loose autoscale. So if
        /// either charge or discharge has no data, neither axis is fixed.
        /// </summary>
        private void AdjustRange(NationalInstruments.UI.XAxis xaxis, NationalInstruments.UI.YAxis yaxis,
            List<double> x1list, List<double> y1list, List<double> x2list, List<double> y2list)
        {
            try
            {
                // Each X series is filtered separately and must keep at least one value, because
                // Max/Min on an empty sequence throws InvalidOperationException, which sends
                // control to the catch.
                double max = Math.Max(
                WithoutNaN(x1list)
                    .ToList()
                    .Max(), WithoutNaN(x2list)
                    .ToList()
                    .Max());
                double min = Math.Min(
                    WithoutNaN(x1list)
                        .ToList()
                        .Min(), 
                        WithoutNaN(x2list)
                        .ToList()
                        .Min());
                // Example: X from 0 to 100 gives gap 5 and range -5 to 105.
                double gap = Math.Abs(max - min) * 0.05;
                max = max + gap;
                min = min - gap;
                // A single distinct value would give a zero-width range. Widening by 1 on each
                // side gives, for example, 2 → 1 to 3.
                if(min == max)
                {
                    max++;
                    min--;
                }
                xaxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
                xaxis.Range = new NationalInstruments.UI.Range(min, max);

                // Y is not filtered. The gap points carry real Y values, so they stay inside the
                // range already set by the data, and nonzero span is handled by the same padding
                // and widening as X.
                max = Math.Max(y1list.Max(), y2list.Max());
                min = Math.Min(y1list.Min(), y2list.Min());
                gap = Math.Abs(max - min) * 0.05;
                max = max + gap;
                min = min - gap;
                if (min == max)
                {
                    max++;
                    min--;
                }
                yaxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
                yaxis.Range = new NationalInstruments.UI.Range(min, max);
            }
            catch (Exception)
            {
                // Fallback for any failure in the block above. Loose autoscale lets the graph
                // choose its own range from whatever was plotted.
                xaxis.Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
                yaxis.Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
            }
        }

        /// <summary>
        /// Returns a new list, so the caller's list keeps its NaN gap markers for plotting.
        /// </summary>
        private List<double> WithoutNaN(List<double> xList)
        {
            return xList.Where(x => !double.IsNaN(x)).ToList();
        }

        /// <summary>
        /// Same joining as ReDrawVoltProfile, but for the differential-capacity curves, with
        /// voltage on X and the differential value on Y.
        /// </summary>
        private void ReDrawDiffCap()
        {
            scGraphDiffCap.BeginUpdate();
            scGraphDiffCap.ClearData();

            if (lbCycList.SelectedItems.Count == 0)
            {
                scGraphDiffCap.EndUpdate();
                return;
            }

            List<double> diffChgVList = new List<double>();
            List<double> diffChgCapList = new List<double>();
            List<double> diffDchgVList = new List<double>();
            List<double> diffDchgCapList = new List<double>();

            for (int i = 0; i < lbCycList.SelectedItems.Count; i++)
            {
                CycleItem cycItem = (CycleItem)lbCycList.SelectedItems[i];

                diffChgVList.AddRange(cycItem.DiffCap_ChgVolt);
                diffChgCapList.AddRange(cycItem.DiffCap_ChgCap);

                diffDchgVList.AddRange(cycItem.DiffCap_DchgVolt);
                diffDchgCapList.AddRange(cycItem.DiffCap_DchgCap);

                // NaN in X breaks the line between cycles. The Y filler repeats the first Y value
                // so AdjustRange's unfiltered Y range is not stretched toward 0.
                if (i < lbCycList.SelectedItems.Count - 1)
                {
                    diffChgVList.Add(double.NaN);
                    diffChgCapList.Add(diffChgCapList.Count > 0 ? diffChgCapList[0] : 0);

                    diffDchgVList.Add(double.NaN);
                    diffDchgCapList.Add(diffDchgCapList.Count > 0 ? diffDchgCapList[0] : 0);
                }
            }

            AdjustRange(xAxisDC, yAxisDC, diffChgVList, diffChgCapList, diffDchgVList, diffDchgCapList);

            scPlotChgDC.PlotXY(diffChgVList.ToArray(), diffChgCapList.ToArray());
            scPlotDchgDC.PlotXY(diffDchgVList.ToArray(), diffDchgCapList.ToArray());
            scGraphDiffCap.EndUpdate();
        }

        /// <summary>
        /// Joins the differential-voltage curves of the selected cycles, with specific capacity on
        /// X, and breaks the line between cycles with NaN X values.
        /// </summary>
        private void ReDrawDiffVolt()
        {
            scGraphDiffVolt.BeginUpdate();
            scGraphDiffVolt.ClearData();

            if (lbCycList.SelectedItems.Count == 0)
            {
                scGraphDiffVolt.EndUpdate();
                return;
            }

            List<double> diffChgSpecCapList = new List<double>();
            List<double> diffChgDvDqList = new List<double>();
            List<double> diffDchgSpecCapList = new List<double>();
            List<double> diffDchgDvDqList = new List<double>();

            for (int i = 0; i < lbCycList.SelectedItems.Count; i++)
            {
                CycleItem cycItem = (CycleItem)lbCycList.SelectedItems[i];

                diffChgSpecCapList.AddRange(cycItem.DiffVolt_ChgSpecCap);
                diffChgDvDqList.AddRange(cycItem.DiffVolt_ChgDvDq);

                diffDchgSpecCapList.AddRange(cycItem.DiffVolt_DchgSpecCap);
                diffDchgDvDqList.AddRange(cycItem.DiffVolt_DchgDvDq);

                // Here the gap Y is 0 rather than the first value, so 0 always falls inside the
                // fixed Y range when two or more cycles are selected.
                if (i < lbCycList.SelectedItems.Count - 1)
                {
                    diffChgSpecCapList.Add(double.NaN);
                    diffChgDvDqList.Add(0);

                    diffDchgSpecCapList.Add(double.NaN);
                    diffDchgDvDqList.Add(0);
                }
            }

            // Sets Y to 0 at every NaN X, including NaN X values that come from the cycle data
            // itself. This keeps Y at those points a plain finite number before AdjustRange uses Y
            // unfiltered.
            EraseXYSpecValue(diffChgSpecCapList, diffChgDvDqList);
            EraseXYSpecValue(diffDchgSpecCapList, diffDchgDvDqList);

            AdjustRange(xAxisDV, yAxisDV, diffChgSpecCapList, diffChgDvDqList, diffDchgSpecCapList, diffDchgDvDqList);

            scPlotChgDV.PlotXY(diffChgSpecCapList.ToArray(), diffChgDvDqList.ToArray());
            scPlotDchgDV.PlotXY(diffDchgSpecCapList.ToArray(), diffDchgDvDqList.ToArray());
            scGraphDiffVolt.EndUpdate();
        }

        /// <summary>
        /// Lists are matched by index, so ylist must be at least as long as xlist or the indexer
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void EraseXYSpecValue(List<double> xlist, List<double> ylist)
        {
            for (int i = 0; i < xlist.Count; i++)
            {
                if (double.IsNaN(xlist[i]))
                    ylist[i] = 0;
            }
        }

        //--- Event Start ---

        private void bgworkerOpen_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread. It only reads the file and packs the result. Controls are
            // touched later in the completed handler on the UI thread.
            String filename = (String)e.Argument;

            // Open file and add to list
            Object[] objs = LoadFile(filename, true);

            if (objs != null)
            {
                DataHeaderValues dhv = (DataHeaderValues)objs[0];
                List<UnitReportGeneralData> urgdList = (List<UnitReportGeneralData>)objs[1];

                // The Result layout { filename, header, records } is what
                // bgworkerOpen_RunWorkerCompleted unpacks by position.
                e.Result = new object[] { filename, dhv, urgdList };
            }
            else
            {
                e.Result = null;
            }
        }

        /// <summary>
        /// Runs on the UI thread. The check skips setting a value the bar already shows.
        /// </summary>
        private void bgworkerOpen_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (smoothProgressBar.Value != e.ProgressPercentage)
                smoothProgressBar.Value = e.ProgressPercentage;
        }

        private void bgworkerOpen_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // e.Result rethrows an exception of DoWork, so e.Error is tested first; a load that
            // threw takes the failure path and the menus are enabled again below.
            if (e.Error != null || e.Result == null)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Properties.Resources.NotSupportedFile, Properties.Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Success path. The cast and indices follow the array built in DoWork.
                object[] retValues = e.Result as object[];
                string filename = (string)retValues[0];
                DataHeaderValues dhv = (DataHeaderValues)retValues[1];
                List<UnitReportGeneralData> urgdList = (List<UnitReportGeneralData>)retValues[2];

                tbFileName.Text = Path.GetFileName(filename);
                Text = string.Format("{0} - {1}", Properties.Resources.AppName, filename);
                smoothProgressBar.Value = 100;
                smoothProgressBar.Caption = Path.GetFileName(filename);
                smoothProgressBar.CaptionVisible = true;

                // Order: fill the cycle list and take the mass from the file, draw the raw data,
                // analyse all cycles with the current settings, then redraw. Nothing is selected
                // at this point, so the cycle graphs are cleared.
                SetCycleItem(dhv, urgdList);
                DrawMeasuredDataGraph(urgdList);
                Analysis();
                ReDrawPlots();

                if (lbCycList.Items.Count > 0)
                {
                    // Selecting the first cycle raises SelectedIndexChanged, which redraws the
                    // four cycle graphs with that cycle because _update is true here.
                    lbCycList.SelectedIndex = 0;
                }

                _opened = true;

                _filename = filename;

                // Index 2 is the Capacity tab. The tab change also makes the analysis panel
                // visible through tcMain_SelectedIndexChanged.
                tcMain.SelectedIndex = 2;
            }

            // Runs on both paths. After a failed load _opened keeps its earlier value, and the
            // controls disabled in FileOpenProc are enabled again either way.
            this.btnDiffAnalysis.Enabled = this._opened;
            this.differentialAnalysisToolStripMenuItem.Enabled = this._opened;
            openToolStripMenuItem.Enabled = true;
            tcMain.Enabled = true;
            tsslStatus.Text = "Ready";

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The settings and cycle panel is hidden only on the first tab (measured data), which does
        /// not depend on the cycle selection.
        /// </summary>
        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcMain.SelectedIndex == 0)
            {
                panelDA.Visible = false;
            }
            else
            {
                panelDA.Visible = true;
            }
        }

        /// <summary>
        /// Any selection change redraws all four cycle graphs, unless a bulk selection has cleared
        /// _update.
        /// </summary>
        private void lbCycList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_update)
                return;

            UpdateGraph();
        }

        /// <summary>
        /// Sets the capacity X axis from cycle numbers shown as CycleNo + 1. Mode 0 uses all items
        /// and mode 1 uses the selection. Its only caller uses the defaults, margin 1 and mode 1.
        /// With no items the axis is left unchanged.
        /// </summary>
        private void SetXAixRangeCapGraph(int margin = 1, int mode = 1)
        {
            int min = int.MaxValue;
            int max = int.MinValue;

            if (lbCycList.Items.Count > 0)
            {
                if (mode == 0)
                {
                    for (int i = 0; i < lbCycList.Items.Count; i++)
                    {
                        CycleItem cycItem = (CycleItem)lbCycList.Items[i];

                        if (min > cycItem.CycleNo + 1)
                            min = cycItem.CycleNo + 1;
                        if (max < cycItem.CycleNo + 1)
                            max = cycItem.CycleNo + 1;
                    }

                    min -= margin;
                    max += margin;
                    capCycAxis.Range = new NationalInstruments.UI.Range(min, max);
                    capCycAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
                }
                else if (mode == 1)
                {
                    // One selected cycle gets a fixed ±1 window. Example: CycleNo 4 shows at 5,
                    // range 4 to 6. This does not use margin.
                    if (lbCycList.SelectedItems.Count == 1)
                    {
                        CycleItem cycItem = (CycleItem)lbCycList.SelectedItems[0];
                        double newMin = (cycItem.CycleNo + 1) - 1;
                        double newMax = (cycItem.CycleNo + 1) + 1;

                        capCycAxis.Range = new NationalInstruments.UI.Range(newMin, newMax);
                        capCycAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
                    }
                    else if (lbCycList.SelectedItems.Count > 1)
                    {
                        // Several cycles span min to max plus margin. Example: CycleNo 2 and 7
                        // show at 3 and 8, range 2 to 9.
                        for (int i = 0; i < lbCycList.SelectedItems.Count; i++)
                        {
                            CycleItem cycItem = (CycleItem)lbCycList.SelectedItems[i];

                            if (min > cycItem.CycleNo + 1)
                                min = cycItem.CycleNo + 1;
                            if (max < cycItem.CycleNo + 1)
                                max = cycItem.CycleNo + 1;
                        }

                        min -= margin;
                        max += margin;
                        capCycAxis.Range = new NationalInstruments.UI.Range(min, max);
                        capCycAxis.Mode = NationalInstruments.UI.AxisMode.Fixed;
                    }
                    else
                    {
                        capCycAxis.Mode = NationalInstruments.UI.AxisMode.AutoScaleLoose;
                    }
                }
            }
        }

        /// <summary>
        /// Passes code 4, the same code the Capacity export item uses, and shows the export dialog
        /// modally.
        /// </summary>
        private void selectDataTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmExportData fedata = new frmExportData(_filename, GetSelectedCycleItem(), this._calcFactor, 4);
            fedata.ShowDialog();
        }

        /// <summary>
        /// The 3D window gets a snapshot of the selected items and the unit flag. It is shown
        /// modeless, so later selection changes do not reach it.
        /// </summary>
        private void btnVP3DPlot_Click(object sender, EventArgs e)
        {
            frm3DPlot f3 = new frm3DPlot(frm3DPlot.eDataType.Voltage_Profile, GetSelectedCycleItem(), _calcFactor.Coulomb);
            f3.Show();
        }

        /// <summary>
        /// Copies the selection in the order of SelectedItems into a new list. The result is empty
        /// when nothing is selected.
        /// </summary>
        private List<CycleItem> GetSelectedCycleItem()
        {
            List<CycleItem> cycItemList = new List<CycleItem>();
            for (int i = 0; i < lbCycList.SelectedItems.Count; i++)
            {
                CycleItem cycItem = (CycleItem)lbCycList.SelectedItems[i];
                cycItemList.Add(cycItem);
            }

            return cycItemList;
        }

        private void btnDC3DPlot_Click(object sender, EventArgs e)
        {
            new frm3DPlot(frm3DPlot.eDataType.Differential_Capacity, GetSelectedCycleItem(), _calcFactor.Coulomb).Show();
        }

        private void btnDiffVolt3DPlot_Click(object sender, EventArgs e)
        {
            new frm3DPlot(frm3DPlot.eDataType.Differential_Voltage, GetSelectedCycleItem(), _calcFactor.Coulomb).Show();
        }

        /// <summary>
        /// Selects every cycle with per-item redraws suppressed, then redraws once. _update must be
        /// restored before UpdateGraph, or later single clicks would stop redrawing.
        /// </summary>
        private void btnCycleSelectAll_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            _update = false;
            lbCycList.BeginUpdate();
            for (int i = 0; i < lbCycList.Items.Count; i++)
            {
                lbCycList.SetSelected(i, true);
            }
            lbCycList.EndUpdate();
            _update = true;

            UpdateGraph();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Redraws only the four cycle-dependent graphs, from the current selection. The
        /// measured-data graph is drawn once per file load.
        /// </summary>
        private void UpdateGraph()
        {
            ReDrawVoltProfile();
            ReDrawCapacity();
            ReDrawDiffCap();
            ReDrawDiffVolt();
        }

        private void btnMDRescale_Click(object sender, EventArgs e)
        {
            scGraphRawData.ResetZoomPan();
        }

        private void btnVPRescale_Click(object sender, EventArgs e)
        {
            scGraphVoltProfile.ResetZoomPan();
        }

        private void btnCapRescale_Click(object sender, EventArgs e)
        {
            scGraphCapacity.ResetZoomPan();
        }

        private void btnDiffCapRescale_Click(object sender, EventArgs e)
        {
            scGraphDiffCap.ResetZoomPan();
        }

        private void btnDiffVoltRescale_Click(object sender, EventArgs e)
        {
            scGraphDiffVolt.ResetZoomPan();
        }

        /// <summary>
        /// Recomputes all cycles from the current control values and redraws. The hidden Tools menu
        /// entry is also wired to this handler.
        /// </summary>
        private void btnDiffAnalysis_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Analysis();
            ReDrawPlots();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Every item in the list is analysed, not only the selected ones, so a later change of
        /// selection can redraw without recomputing.
        /// </summary>
        private void Analysis()
        {
            // Reads the controls first, so edits not yet copied into _calcFactor take effect in
            // this pass.
            UpdateCalcFactor();

            for (int i = 0; i < lbCycList.Items.Count; i++)
            {
                CycleItem cycItem = (CycleItem)lbCycList.Items[i];
                cycItem.Analysis(_calcFactor);
            }
        }

        private void ReDrawPlots()
        {
            ReDrawVoltProfile();
            ReDrawCapacity();
            ReDrawDiffCap();
            ReDrawDiffVolt();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared ValueChanged handler for the averaging factors, dV, Qo and mass. It runs the full
        /// recompute and redraw on every change.
        /// </summary>
        private void calcFactor_ValueChanged(object sender, EventArgs e)
        {
            // LoadSetting turns this hidden check box on. The second guard skips the event storm
            // caused by UpdateCalcFactor(false).
            if (!chkAutoUpdate.Checked)
                return;

            if (!_updateCalcFactor)
                return;

            Cursor = Cursors.WaitCursor;
            Analysis();
            ReDrawPlots();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Changes only labels and axis captions. The plotted numbers change unit through Analysis,
        /// which depends on _calcFactor.Coulomb.
        /// </summary>
        private void ChangeCapUnit()
        {
            if (_calcFactor.Coulomb)
            {
                lblQ0.Text = "Qo [C]";
                scGraphVoltProfile.XAxes[0].Caption = "Specific Capacity [C/g]";
                scGraphCapacity.YAxes[0].Caption = "Specific Capacity [C/g]";
                scGraphDiffVolt.XAxes[0].Caption = "Specific Capacity [C/g]";
            }
            else
            {
                lblQ0.Text = "Qo [mAh]";
                scGraphVoltProfile.XAxes[0].Caption = "Specific Capacity [mAh/g]";
                scGraphCapacity.YAxes[0].Caption = "Specific Capacity [mAh/g]";
                scGraphDiffVolt.XAxes[0].Caption = "Specific Capacity [mAh/g]";
            }
        }

        /// <summary>
        /// Order: store the new unit, rewrite nudQo in that unit with events suppressed, then
        /// Analysis, which reads the controls back. The stored Q0 therefore comes back unchanged,
        /// and only its display and the results change.
        /// </summary>
        private void useChargeCInsteadOfMAhToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            _calcFactor.Coulomb = useChargeCInsteadOfMAhToolStripMenuItem.Checked;
            // Example: Q0 1.0 shows as 1000 in mAh mode. After switching to Coulomb it shows 3600,
            // and reading it back gives 3600 / 3.6 / 1000 = 1.0.
            UpdateCalcFactor(false);
            Analysis();
            ReDrawPlots();
            ChangeCapUnit();
            this.Cursor = Cursors.Default;
        }

        //--- Event End ---

        private void toolsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Re-evaluated each time the Tools menu opens, so export stays disabled until a file
            // has loaded.
            this.exportAsCSVToolStripMenuItem.Enabled = this._opened;
            this.differentialAnalysisToolStripMenuItem.Enabled = this._opened;
        }

        /// <summary>
        /// Maps the clicked Tools export item to an export code from 0 to 6 for frmExportData. A
        /// sender that matches no item falls back to 4, the same code as Capacity.
        /// </summary>
        private void ExportCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int exportType = 4;

            if (sender.Equals(voltageCurrentToolStripMenuItem))
            {
                exportType = 0;
            }
            else if (sender.Equals(cycleProfileToolStripMenuItem))
            {
                exportType = 1;
            }
            else if (sender.Equals(chargeProfileToolStripMenuItem))
            {
                exportType = 2;
            }
            else if (sender.Equals(dischargeProfileToolStripMenuItem))
            {
                exportType = 3;
            }
            else if (sender.Equals(capacityToolStripMenuItem))
            {
                exportType = 4;
            }
            else if (sender.Equals(differentialAnalysisChargeToolStripMenuItem))
            {
                exportType = 5;
            }
            else if (sender.Equals(differentialAnalysisDischargeToolStripMenuItem))
            {
                exportType = 6;
            }

            frmExportData fedata = new frmExportData(_filename, GetSelectedCycleItem(), this._calcFactor, exportType);
            fedata.ShowDialog();
        }

        /// <summary>
        /// Saves the unit, averaging factors, dV, Q0 as stored (already divided by 1000 and, in
        /// Coulomb mode, 3.6) and the plot type index of each graph. Mass is not saved, because it
        /// is taken from each loaded file.
        /// </summary>
        private void SaveSettings()
        {
            Properties.Settings.Default.AutoUpdate = chkAutoUpdate.Checked;
            Properties.Settings.Default.Coulomb = _calcFactor.Coulomb;
            Properties.Settings.Default.PreAvgFactor = _calcFactor.PreAvgFactor;
            Properties.Settings.Default.PostAvgFactor = _calcFactor.PostAvgFactor;
            Properties.Settings.Default.dV = _calcFactor.DV;
            // Q0 is saved in its internal scale, and LoadSetting puts it straight back into
            // _calcFactor, so it is never converted a second time.
            Properties.Settings.Default.Q0 = _calcFactor.Q0;
            Properties.Settings.Default.RawDataPlotType = niGraphInterActionBarMD.PlotTypeIndex;
            Properties.Settings.Default.VoltProfilePlotType = niGraphInterActionBarVP.PlotTypeIndex;
            Properties.Settings.Default.CapacityPlotType = niGraphInterActionBarCap.PlotTypeIndex;
            Properties.Settings.Default.DiffCapPlotType = niGraphInterActionBarDC.PlotTypeIndex;
            Properties.Settings.Default.DiffVoltPlotType = niGraphInterActionBarDV.PlotTypeIndex;
            Properties.Settings.Default.Save();
        }
        
        /// <summary>
        /// Fills _calcFactor and the unit menu check from saved settings. The caller must follow
        /// with ChangeCapUnit and UpdateCalcFactor(false) to update labels and numeric controls.
        /// </summary>
        private void LoadSetting()
        {
            // The saved AutoUpdate value is not read back. Automatic recalculation is switched on
            // each time the form is created.
            chkAutoUpdate.Checked = true;
            _calcFactor.Coulomb = Properties.Settings.Default.Coulomb;
            _calcFactor.PreAvgFactor = Properties.Settings.Default.PreAvgFactor;
            _calcFactor.PostAvgFactor = Properties.Settings.Default.PostAvgFactor;
            _calcFactor.DV = Properties.Settings.Default.dV;
            _calcFactor.Q0 = Properties.Settings.Default.Q0;
            useChargeCInsteadOfMAhToolStripMenuItem.Checked = Properties.Settings.Default.Coulomb;
            niGraphInterActionBarMD.PlotTypeIndex = Properties.Settings.Default.RawDataPlotType;
            niGraphInterActionBarVP.PlotTypeIndex = Properties.Settings.Default.VoltProfilePlotType;
            niGraphInterActionBarCap.PlotTypeIndex = Properties.Settings.Default.CapacityPlotType;
            niGraphInterActionBarDC.PlotTypeIndex = Properties.Settings.Default.DiffCapPlotType;
            niGraphInterActionBarDV.PlotTypeIndex = Properties.Settings.Default.DiffVoltPlotType;
        }

        /// <summary>
        /// Settings are written on every close, whether or not a file was loaded.
        /// </summary>
        private void DiffAnalysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Picks the graph by tab index, following the order the tabs were added in the designer
        /// (raw, voltage profile, capacity, differential capacity, differential voltage). Any other
        /// index copies nothing.
        /// </summary>
        private void exportClipboardToImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (this.tcMain.SelectedIndex)
            {
                case 0:
                    ToClipboard(this.scGraphRawData);
                    break;
                case 1:
                    ToClipboard(this.scGraphVoltProfile);
                    break;
                case 2:
                    ToClipboard(this.scGraphCapacity);
                    break;
                case 3:
                    ToClipboard(this.scGraphDiffCap);
                    break;
                case 4:
                    ToClipboard(this.scGraphDiffVolt);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passes the control's size and its top-left corner in screen coordinates to
        /// CoImage.ScreenShot, then puts the returned image on the clipboard.
        /// </summary>
        private void ToClipboard(Control ctrl)
        {
            System.Drawing.Point pScreen = ctrl.PointToScreen(new System.Drawing.Point(0, 0));
            Clipboard.SetImage(CoImage.ScreenShot(ctrl.Width, ctrl.Height, pScreen.X, pScreen.Y));
        }

        /// <summary>
        /// Uses the same tab-to-graph mapping as the clipboard export, so both must change together
        /// if tabs are reordered.
        /// </summary>
        private void rescaleToShowAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (this.tcMain.SelectedIndex)
            {
                case 0:
                    scGraphRawData.ResetZoomPan();
                    break;
                case 1:
                    scGraphVoltProfile.ResetZoomPan();
                    break;
                case 2:
                    scGraphCapacity.ResetZoomPan();
                    break;
                case 3:
                    scGraphDiffCap.ResetZoomPan();
                    break;
                case 4:
                    scGraphDiffVolt.ResetZoomPan();
                    break;
                default:
                    break;
            }
        }

        private void legend5_Click(object sender, EventArgs e)
        {
        }

        private void legend5_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Shared by all five legends. A left click on an item remembers that item in ctmsPlot.Tag
        /// and opens the plot style menu at the click. Clicks elsewhere on the legend are ignored.
        /// </summary>
        private void legend_MouseDown(object sender, MouseEventArgs e)
        {
            NationalInstruments.UI.WindowsForms.Legend legend = (NationalInstruments.UI.WindowsForms.Legend)sender;
            if (e.Button == MouseButtons.Left &&
                legend.HitTest(e.X, e.Y) == NationalInstruments.UI.LegendHitTestInfo.LegendItem)
            {
                NationalInstruments.UI.LegendItem legendItem = legend.GetItemAt(e.X, e.Y);
                // The Tag is how ctmsPlot_Opening and the visibility handler find which plot to
                // edit. It must be set before Show, because Show raises Opening.
                this.ctmsPlot.Tag = legendItem;
                this.ctmsPlot.Show(legend, e.X, e.Y);
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped the check when this runs, so the new check state is the
        /// new visibility.
        /// </summary>
        private void viaiblePlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ctmsPlot.Tag is NationalInstruments.UI.LegendItem)
            {
                NationalInstruments.UI.LegendItem legendItem =
                    (NationalInstruments.UI.LegendItem)ctmsPlot.Tag;
                if (legendItem.Source is NationalInstruments.UI.ScatterPlot)
                {
                    ((NationalInstruments.UI.ScatterPlot)legendItem.Source).Visible = this.viaiblePlotToolStripMenuItem.Checked;
                }
            }
        }

        /// <summary>
        /// Connects each style editor in the menu to the chosen plot's properties, and sets the
        /// visibility check from the plot's current state.
        /// </summary>
        private void ctmsPlot_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.ctmsPlot.Tag is NationalInstruments.UI.LegendItem)
            {
                NationalInstruments.UI.LegendItem legendItem =
                    (NationalInstruments.UI.LegendItem)ctmsPlot.Tag;
                if (legendItem.Source is NationalInstruments.UI.ScatterPlot)
                {
                    NationalInstruments.UI.ScatterPlot sc = (NationalInstruments.UI.ScatterPlot)legendItem.Source;
                    this.viaiblePlotToolStripMenuItem.Checked = sc.Visible;
                    // The property names are passed as strings, so they must match ScatterPlot
                    // property names exactly.
                    this.tsPropEditorLineColor.Source = new NationalInstruments.UI.PropertyEditorSource(sc, "LineColor");
                    this.tsPropEditorLineWidth.Source = new NationalInstruments.UI.PropertyEditorSource(sc, "LineWidth");
                    this.tsPropEditorLineStyle.Source = new NationalInstruments.UI.PropertyEditorSource(sc, "LineStyle");
                    this.tsPropEditorPointColor.Source = new NationalInstruments.UI.PropertyEditorSource(sc, "PointColor");
                    this.tsPropEditorPointSize.Source = new NationalInstruments.UI.PropertyEditorSource(sc, "PointSize");
                    this.tsPropEditorPointStyle.Source = new NationalInstruments.UI.PropertyEditorSource(sc, "PointStyle");
                }
            }
        }

        /// <summary>
        /// Connects the interaction mode editor to the graph on the current tab. That menu item is
        /// hidden in the designer. Context-menu CSV export is enabled only after a file has loaded.
        /// </summary>
        private void ctmsMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            switch (this.tcMain.SelectedIndex)
            {
                case 0:
                    this.tsPropEditorIntActMode.Source = new NationalInstruments.UI.PropertyEditorSource(scGraphRawData, "InteractionModeDefault");
                    break;
                case 1:
                    this.tsPropEditorIntActMode.Source = new NationalInstruments.UI.PropertyEditorSource(scGraphVoltProfile, "InteractionModeDefault");
                    break;
                case 2:
                    this.tsPropEditorIntActMode.Source = new NationalInstruments.UI.PropertyEditorSource(scGraphCapacity, "InteractionModeDefault");
                    break;
                case 3:
                    this.tsPropEditorIntActMode.Source = new NationalInstruments.UI.PropertyEditorSource(scGraphDiffCap, "InteractionModeDefault");
                    break;
                case 4:
                    this.tsPropEditorIntActMode.Source = new NationalInstruments.UI.PropertyEditorSource(scGraphDiffVolt, "InteractionModeDefault");
                    break;
                default:
                    break;
            }
            // Same rule as the Tools menu, applied when the context menu opens.
            this.exportAsCSVToolStripMenuItem1.Enabled = this._opened;
        }

        /// <summary>
        /// Closes the plot style menu after any property edit, so each edit takes one open.
        /// </summary>
        private void tsPropEditor_SourceValueChanged(object sender, EventArgs e)
        {
            this.ctmsPlot.Close();
        }

        private void menuStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Context-menu twin of the Tools menu "Select Data Type" item. It also passes code 4.
        /// </summary>
        private void selectDataTypeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmExportData fedata = new frmExportData(_filename, GetSelectedCycleItem(), this._calcFactor, 4);
            fedata.ShowDialog();
        }

        /// <summary>
        /// Same mapping as ExportCsvToolStripMenuItem_Click, but for the context menu's items. The
        /// two handlers must be kept in step when export codes change.
        /// </summary>
        private void ExportCsvToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            int exportType = 4;

            if (sender.Equals(voltageCurrentToolStripMenuItem1))
            {
                exportType = 0;
            }
            else if (sender.Equals(cycleProfileToolStripMenuItem1))
            {
                exportType = 1;
            }
            else if (sender.Equals(chargeProfileToolStripMenuItem1))
            {
                exportType = 2;
            }
            else if (sender.Equals(dischargeProfileToolStripMenuItem1))
            {
                exportType = 3;
            }
            else if (sender.Equals(capacityToolStripMenuItem1))
            {
                exportType = 4;
            }
            else if (sender.Equals(differentialAnalysisChargeToolStripMenuItem1))
            {
                exportType = 5;
            }
            else if (sender.Equals(differentialAnalysisDischargeToolStripMenuItem1))
            {
                exportType = 6;
            }

            frmExportData fedata = new frmExportData(_filename, GetSelectedCycleItem(), this._calcFactor, exportType);
            fedata.ShowDialog();
        }
    }
}
