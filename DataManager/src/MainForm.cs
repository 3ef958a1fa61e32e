using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataManager.CommClass;
using DataManager.Properties;
using DataManager.SubForm;

namespace DataManager
{
    /// <summary>
    /// The program's main window: a tool strip with one button per tool. A tool is added with one
    /// AddTool line in the constructor and one click handler that builds the tool window from the
    /// shared settings and passes it to ShowTool.
    /// </summary>
    public class MainForm : Form
    {
        public const string AppCaption = "Data Manager";

        private class ToolWindow
        {
            public Form Form;
            public Action<int> SetLanguage;
            public Action ApplyProperties;
        }

        private readonly List<ToolWindow> _Tools = new List<ToolWindow>();
        private readonly List<KeyValuePair<ToolStripItem, Func<string>>> _Captions = new List<KeyValuePair<ToolStripItem, Func<string>>>();
        private readonly DataConvSet _DataConvSet;
        private readonly GraphSet _GraphSet;
        private readonly GraphSetEx _GraphSetExCycle;
        private readonly GraphSetEx _GraphSetExEis;
        private readonly ExtAppProc _ExtAppProc;
        private readonly string _MsgBoxCaption = AppCaption;
        private int _LangIdx;

        private ToolStrip tsMain;
        private ToolStripDropDownButton tsddbLanguage;
        private ToolStripMenuItem tsmiEnglish;
        private ToolStripMenuItem tsmiKorean;

        public GraphSet GraphSet
        {
            get { return _GraphSet; }
        }

        public int LangIdx
        {
            get { return _LangIdx; }
        }

        public MainForm(DataConvSet dataConvSet, GraphSet graphSet, GraphSetEx graphSetExCycle, GraphSetEx graphSetExEis, ExtAppProc extAppProc)
        {
            _DataConvSet = dataConvSet;
            _GraphSet = graphSet;
            _GraphSetExCycle = graphSetExCycle;
            _GraphSetExEis = graphSetExEis;
            _ExtAppProc = extAppProc;

            Text = AppCaption;
            ClientSize = new Size(720, 120);
            tsMain = new ToolStrip();
            tsMain.Name = "tsMain";
            tsMain.GripStyle = ToolStripGripStyle.Hidden;
            tsMain.LayoutStyle = ToolStripLayoutStyle.Flow;
            tsMain.ImageScalingSize = new Size(32, 32);
            Controls.Add(tsMain);

            AddTool("tsbtnDataSplit", () => "Split Data", Resources.SplitDocument, tsbtnDataSplit_Click);
            AddTool("tsbtnResampling", () => "Resampling", Resources.ResultsToRuleFile, tsbtnResampling_Click);
            AddTool("tsbtnMergeI", () => "Merge Current", Resources.dat, tsbtnMergeI_Click);
            AddTool("tsbtnDataImport", () => "Import ASCII", Resources.Text_File, tsbtnDataImport_Click);
            AddTool("tsbtnMultiWorking", () => "Multi Working Electrode", Resources.dc, tsbtnMultiWorking_Click);
            AddTool("tsbtnGraphProperties", () => Resources.Graph + " " + Resources.Setting, Resources.Settings, tsbtnGraphProperties_Click);
            AddTool("tsbtnRecoverSI", () => "Restore SI file", Resources.RestoreServiceDependenciesWarning, tsbtnRecoverSI_Click);
            AddTool("tsbtnRecoverSM", () => "Restore SM file", Resources.RestoreServiceDependenciesWarning, tsbtnRecoverSM_Click);
            AddTool("tsbtnExportData", () => Resources.Data + " " + Resources.Format, Resources.ExportData, tsbtnExportData_Click);
            AddTool("tsbtnCycleGraph", () => Resources.View_Cycle_Graph, Resources.cyc, tsbtnCycleGraph_Click);
            AddTool("tsbtnEisGraph", () => Resources.EIS_Data + " " + Resources.Graph, Resources.eis, tsbtnEisGraph_Click);

            tsddbLanguage = new ToolStripDropDownButton();
            tsddbLanguage.Name = "tsddbLanguage";
            tsddbLanguage.Alignment = ToolStripItemAlignment.Right;
            tsmiEnglish = new ToolStripMenuItem();
            tsmiEnglish.Name = "tsmiEnglish";
            tsmiEnglish.Click += (s, e) => SetLanguage(0);
            tsmiKorean = new ToolStripMenuItem();
            tsmiKorean.Name = "tsmiKorean";
            tsmiKorean.Click += (s, e) => SetLanguage(1);
            tsddbLanguage.DropDownItems.Add(tsmiEnglish);
            tsddbLanguage.DropDownItems.Add(tsmiKorean);
            tsMain.Items.Add(tsddbLanguage);
            _Captions.Add(new KeyValuePair<ToolStripItem, Func<string>>(tsmiEnglish, () => Resources.English));
            _Captions.Add(new KeyValuePair<ToolStripItem, Func<string>>(tsmiKorean, () => Resources.Korean));

            SetLanguage(0);
        }

        private ToolStripButton AddTool(string name, Func<string> caption, Image image, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton();
            button.Name = name;
            button.Image = image;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Click += click;
            tsMain.Items.Add(button);
            _Captions.Add(new KeyValuePair<ToolStripItem, Func<string>>(button, caption));
            return button;
        }

        /// <summary>
        /// Shows a modeless tool window and keeps it in the list that language changes and
        /// graph property changes reach, until it closes.
        /// </summary>
        private void ShowTool(Form form, Action<int> setLanguage, Action applyProperties = null)
        {
            ToolWindow tool = new ToolWindow { Form = form, SetLanguage = setLanguage, ApplyProperties = applyProperties };
            _Tools.Add(tool);
            form.FormClosed += (s, e) => _Tools.Remove(tool);
            form.Show();
        }

        /// <summary>
        /// 0 is English and 1 Korean; every open tool window follows.
        /// </summary>
        public void SetLanguage(int langidx)
        {
            _LangIdx = langidx;
            Resources.Culture = Common.GetCulture(langidx);
            foreach (KeyValuePair<ToolStripItem, Func<string>> caption in _Captions)
                caption.Key.Text = caption.Value();
            tsmiEnglish.Checked = langidx == 0;
            tsmiKorean.Checked = langidx == 1;
            tsddbLanguage.Text = langidx == 1 ? Resources.Korean : Resources.English;
            foreach (ToolWindow tool in _Tools.ToArray())
                tool.SetLanguage(langidx);
        }

        private void tsbtnCycleGraph_Click(object sender, EventArgs e)
        {
            CycleGraphForm form = new CycleGraphForm(_LangIdx, _GraphSet, _GraphSetExCycle, _DataConvSet, false);
            form.MsgBoxCaption = _MsgBoxCaption;
            form.ExtAppPath = _ExtAppProc;
            ShowTool(form, form.SetLanguage, form.ApplyProperties);
        }

        private void tsbtnGraphProperties_Click(object sender, EventArgs e)
        {
            using (GraphPropertiesForm form = new GraphPropertiesForm(_LangIdx, _GraphSet))
            {
                form.ApplyGraphProperties += (s, a) => ApplyGraphProperties();
                form.ShowDialog(this);
            }
        }

        private void tsbtnRecoverSI_Click(object sender, EventArgs e)
        {
            RecoverSIDataFileForm form = new RecoverSIDataFileForm(_LangIdx);
            ShowTool(form, form.SetLanguage);
        }

        private void tsbtnRecoverSM_Click(object sender, EventArgs e)
        {
            RecoverSMDataFileForm form = new RecoverSMDataFileForm(_LangIdx);
            ShowTool(form, form.SetLanguage);
        }

        private void tsbtnExportData_Click(object sender, EventArgs e)
        {
            DataExportForm form = new DataExportForm(false, true);
            form.Initialize(_LangIdx);
            form.MsgBoxCaption = _MsgBoxCaption;
            form.RemoveBlank = false;
            form.DataConvSet = _DataConvSet;
            ShowTool(form, form.Initialize);
        }

        private void tsbtnDataSplit_Click(object sender, EventArgs e)
        {
            DataSplitForm form = new DataSplitForm(_LangIdx);
            form.MsgBoxCaption = _MsgBoxCaption;
            form.DefaultDataFolder = _DataConvSet.FilePath;
            ShowTool(form, form.SetLanguage);
        }

        private void tsbtnResampling_Click(object sender, EventArgs e)
        {
            ResamplingDataForm form = new ResamplingDataForm(_LangIdx);
            ShowTool(form, form.SetLanguage);
        }

        private void tsbtnMergeI_Click(object sender, EventArgs e)
        {
            MergeIDataForm form = new MergeIDataForm(_LangIdx);
            ShowTool(form, form.SetLanguage);
        }

        private void tsbtnDataImport_Click(object sender, EventArgs e)
        {
            // The import window has English text only.
            ShowTool(new DataImportForm(), langidx => { });
        }

        private void tsbtnMultiWorking_Click(object sender, EventArgs e)
        {
            MultiWorkingDataForm form = new MultiWorkingDataForm(_LangIdx);
            ShowTool(form, form.SetLanguage);
        }

        private void tsbtnEisGraph_Click(object sender, EventArgs e)
        {
            EisGraphForm form = new EisGraphForm(_LangIdx, _GraphSet, _GraphSetExEis, _DataConvSet);
            form.MsgBoxCaption = _MsgBoxCaption;
            form.TimeFormat = _DataConvSet.TimeFormat;
            form.ExtAppPath = _ExtAppProc;
            ShowTool(form, form.SetLanguage, form.ApplyProperties);
        }

        private void ApplyGraphProperties()
        {
            foreach (ToolWindow tool in _Tools.ToArray())
            {
                if (tool.ApplyProperties != null)
                    tool.ApplyProperties();
            }
        }
    }
}
