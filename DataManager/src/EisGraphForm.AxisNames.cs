using C1.Win.C1FlexGrid;

namespace DataManager
{
	public partial class EisGraphForm
	{
		// The axis names the combos list, each a case of MakeGraphData.SetGraphData for EIS records.
		// Y2 to Y4 add "None" in front of the Y1 names.
		public static string[] XAxesString =
		{
			"Log(Frequency)", "Frequency", "Zreal", "Yreal", "Z-Phase", "Y-Phase", "Rs(R-C)", "Cs(R-C)", "Rp(R|C)", "Cp(R|C)",
			"Rs(R-L)", "Ls(R-L)", "|Q(R-L)|", "Time", "Vdc", "Idc", "Eoc", "Temperature", "Aux1", "Aux2", "Aux3", "|Q|",
		};

		public static string[] Y1AxesString =
		{
			"Zreal", "-Zim", "|Z|", "Z-Phase", "Log|Z|", "Yreal", "-Yim", "|Y|", "Y-Phase", "Log|Y|", "Rs(R-C)", "Cs(R-C)",
			"Rp(R|C)", "Cp(R|C)", "Rs(R-L)", "Ls(R-L)", "|Q(R-L)|", "Vdc", "Idc", "Iac", "Eoc", "Temperature", "Aux1", "Aux2", "Aux3", "|Q|",
		};

		public static string[] YOtherAxesString =
		{
			"None", "Zreal", "-Zim", "|Z|", "Z-Phase", "Log|Z|", "Yreal", "-Yim", "|Y|", "Y-Phase", "Log|Y|", "Rs(R-C)", "Cs(R-C)",
			"Rp(R|C)", "Cp(R|C)", "Rs(R-L)", "Ls(R-L)", "|Q(R-L)|", "Vdc", "Idc", "Iac", "Eoc", "Temperature", "Aux1", "Aux2", "Aux3", "|Q|",
		};

		private delegate void SetProgressCallback(C1FlexGrid flexgrid, Row row, CommClass.StatusString status);
	}
}
