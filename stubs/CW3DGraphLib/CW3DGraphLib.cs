// Stand-in for the COM interop assembly of the 3D graph ActiveX control (namespace CW3DGraphLib).
// Interfaces and enums only, with just the members that AxCW3DGraphLib's AxCWGraph3D.cs and WELNOVAN's frm3DPlot
// use; nothing implements them, since the control lives behind COM, which Mono lacks.
using System.Collections;
using System.Runtime.InteropServices;

namespace CW3DGraphLib
{
    public interface _DCWGraph3D
    {
        bool Enabled { get; set; }
        stdole.StdFont Font { get; set; }
        string Caption { get; set; }
        uint BackColor { get; set; }
        int ReadyState { get; set; }
        uint PlotAreaColor { get; set; }
        uint GraphFrameColor { get; set; }
        CWGraph3DTrackModes TrackMode { get; set; }
        CWPlot3D PlotTemplate { get; set; }
        bool ImmediateUpdates { get; set; }
        bool Windowless { get; set; }
        uint CaptionColor { get; set; }
        CWKeyboardModes KeyboardMode { get; set; }
        bool GraphFrameVisible { get; set; }
        bool Dither { get; set; }
        bool FastDraw { get; set; }
        uint GridFrameColor { get; set; }
        bool GridSmoothing { get; set; }
        bool GridXY { get; set; }
        bool GridXZ { get; set; }
        bool GridYZ { get; set; }
        bool Lighting { get; set; }
        uint AmbientLightColor { get; set; }
        CWGraph3DProjectionStyles ProjectionStyle { get; set; }
        bool ViewAutoDistance { get; set; }
        double ViewDistance { get; set; }
        double ViewLatitude { get; set; }
        double ViewLongitude { get; set; }
        CWGraph3DViewModes ViewMode { get; set; }
        double ViewXCenter { get; set; }
        double ViewYCenter { get; set; }
        double ViewZCenter { get; set; }
        bool ClipData { get; set; }
        bool Use3DHardwareAcceleration { get; set; }
        CWPlots3D Plots { get; }
        CWAxes3D Axes { get; }
        CWLights Lights { get; }
        CWCursors3D Cursors { get; }

        void ImportStyle(string fileName);
        void ExportStyle(string fileName);
        void ClearData();
        void AboutBox();
        void SetDefaultView();
        stdole.StdPicture ControlImage();
        stdole.StdPicture ControlImageEx(int dpiX, int dpiY);

        // One method per name, last parameter optional: the wrapper looks these up with
        // Type.GetMethod(name) and passes Missing.Value for the omitted argument.
        void Plot3DSimpleSurface(object zMatrix, [Optional] object wMatrix);
        void Plot3DSurface(object xVector, object yVector, object zMatrix, [Optional] object wMatrix);
        void Plot3DParametricSurface(object xMatrix, object yMatrix, object zMatrix, [Optional] object wMatrix);
        void Plot3DCurve(object xVector, object yVector, object zVector, [Optional] object wVector);
        void Plot3DMesh(object xVector, object yVector, object zVector, [Optional] object wVector);
    }

    // The event sink that AxCWGraph3DEventMulticaster implements: one method per RaiseOn method
    // of the wrapper. Only MouseDown carries data, the one event whose arguments are read.
    public interface _DCWGraph3DEvents
    {
        void Click();
        void DblClick();
        void MouseDown(short button, short shift, int x, int y);
        void MouseUp();
        void MouseMove();
        void KeyDown();
        void KeyPress();
        void KeyUp();
        void PlotMouseDown();
        void PlotMouseMove();
        void PlotMouseUp();
        void PlotAreaMouseDown();
        void PlotAreaMouseMove();
        void PlotAreaMouseUp();
        void Zoom();
        void Pan();
        void Rotate();
        void CursorChange();
        void ReadyStateChange();
    }

    public interface CWPlots3D : IEnumerable
    {
        CWPlot3D Add();
        void RemoveAll();
    }

    public interface CWPlot3D
    {
        uint LineColor { get; set; }
        uint PointColor { get; set; }
        CW3DLineStyles LineStyle { get; set; }
        int LineWidth { get; set; }
        CW3DPointStyles PointStyle { get; set; }
        int PointSize { get; set; }
        CWColorMapStyles ColorMapStyle { get; set; }
        CWPlot3DStyles Style { get; set; }
        bool ProjectionXY { get; set; }
        bool ProjectionYZ { get; set; }
        bool ProjectionXZ { get; set; }
        bool ShowProjectionsOnly { get; set; }
        void Plot3DCurve(object xVector, object yVector, object zVector, [Optional] object wVector);
    }

    /// <summary>
    /// This has no members here, unlike the library's axes collection, which also indexes its axes.
    /// Code here can reach a CWAxis3D only by enumerating.
    /// </summary>
    public interface CWAxes3D : IEnumerable
    {
    }

    public interface CWAxis3D
    {
        string Caption { get; set; }
        stdole.StdFont CaptionFont { get; set; }
        string FormatString { get; set; }
        bool Inverted { get; set; }
        CWLabels3D Labels { get; }
    }

    public interface CWLabels3D
    {
        stdole.StdFont Font { get; set; }
    }

    public interface CWLights
    {
    }

    public interface CWCursors3D
    {
    }

    /// <summary>
    /// This enum and the two below it have no members, unlike the library's, which name each mode.
    /// Here a mode can only be written as a cast number.
    /// </summary>
    public enum CWGraph3DTrackModes
    {
    }

    public enum CWKeyboardModes
    {
    }

    public enum CWGraph3DViewModes
    {
    }

    public enum CWGraph3DProjectionStyles
    {
        cw3dpsOrthographic,
        cw3dpsPerspective
    }

    public enum CW3DLineStyles
    {
        cw3dlsSolid
    }

    /// <summary>
    /// This enum and CWColorMapStyles below have one member each, where the library defines the
    /// full sets of point styles and colour maps.
    /// </summary>
    public enum CW3DPointStyles
    {
        cw3dpsSphere
    }

    public enum CWColorMapStyles
    {
        cwNone
    }

    public enum CWPlot3DStyles
    {
        cw3dLine,
        cw3dPoint,
        cw3dLinePoint
    }
}
