/*
 * Hosts a COM ActiveX 3D graph control inside a Windows Forms AxHost and exposes its dispatch
 * interface as .NET properties, methods and events. AxHost calls AttachInterfaces, which stores
 * the control's _DCWGraph3D interface in ocx. AxHost also calls CreateSink, which connects an
 * AxCWGraph3DEventMulticaster to the control's _DCWGraph3DEvents connection point, and DetachSink,
 * which breaks that connection. Enabled, Font and BackColor fall back to the inherited Control
 * values while the control is absent. Every other property and method throws
 * InvalidActiveXStateException while ocx is null. The public events keep their handlers through
 * lock-free add and remove accessors, and the internal RaiseOn methods invoke those handlers.
 */
namespace AxCW3DGraphLib
{
    using System;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CW3DGraphLib;
    using System.Drawing;


    /// <summary>
    ///This class wraps the ActiveX control behind CW3DGraphLib._DCWGraph3D 
    /// in order to expose a friendly programming interface for C#,
    /// including events etc.. 
    /// </summary>
    [AxHost.ClsidAttribute("{2afa9f10-0b6a-11d2-a250-00a024d8324d}")]
    [DefaultEvent("PlotMouseDown")]
    [DesignTimeVisible(true)]
    public class AxCWGraph3D : AxHost
    {
        /// <summary>
        /// The control's dispatch interface; AttachInterfaces is the only code that assigns it. It
        /// stays null before that call and stays null if that call fails, and that null state is
        /// what every member guard tests.
        /// </summary>
        private _DCWGraph3D ocx = null;

        /// <summary>
        /// Sink object for the control's COM events. CreateSink constructs it with a reference back
        /// to this host, just before registering it with the control.
        /// </summary>
        private AxCW3DGraphLib.AxCWGraph3DEventMulticaster eventMulticaster;

        /// <summary>
        /// Connection handle returned when CreateSink registers the sink, kept so DetachSink can
        /// disconnect it. It is null if CreateSink threw before assigning it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;


        /// <summary>
        /// Passes the control's CLSID to AxHost, which creates the COM object from it. Registers
        /// AboutBox as the about-box delegate, so the host's about-box command calls through to the
        /// control; that call throws if ocx is not yet attached.
        /// </summary>
        public AxCWGraph3D() : base("2afa9f10-0b6a-11d2-a250-00a024d8324d") => SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));

        /// <summary>
        /// Stock property whose value is kept both in the Control base and in the ActiveX object;
        /// -514 is the standard OLE dispatch ID for Enabled.
        /// </summary>
        [Browsable(true)]
		[DispId(-514)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Enabled
		{
			get
			{
				// PropsValid reports whether the control's properties can be read yet. Until then,
				// or with no ocx, the getter answers from Control, so early reads return the
				// inherited value instead of throwing.
				if (this.ocx != null && PropsValid())
				{
					return this.ocx.Enabled;
				}
				return base.Enabled;
			}
			set
			{
				// The base value is always set first, so Control's own state follows the
				// assignment even with no control. The control is updated only when ocx exists,
				// and this write is not gated by PropsValid as the getter is.
				base.Enabled = value;
				if (this.ocx != null)
				{
					this.ocx.Enabled = value;
				}
			}
		}

		/// <summary>
		/// Converts between the control's stdole font object and System.Drawing.Font with AxHost's
		/// font helpers, using the same fallback rules as Enabled.
		/// </summary>
		[Browsable(true)]
		[ComAliasName("stdole.StdFont")]
		[DispId(-512)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get
			{
				if (this.ocx != null && PropsValid())
				{
					// GetFontFromIFont builds a managed Font from the control's current IFont on
					// each read.
					return GetFontFromIFont(this.ocx.Font);
				}
				return base.Font;
			}
			set
			{
				// base.Font is written before the control, so an exception from the base setter
				// leaves the control's font unchanged.
				base.Font = value;
				if (this.ocx != null)
				{
					// The helper's result is cast to stdole.StdFont because that is the type the
					// interop interface declares for Font.
					this.ocx.Font = (stdole.StdFont)AxHost.GetIFontFromFont(value);
				}
			}
		}

		/// <summary>
		/// Plain pass-through of the caption string with no fallback. Reading or writing before
		/// AttachInterfaces succeeds throws InvalidActiveXStateException, naming the property and
		/// whether it was a get or a set.
		/// </summary>
		[DispId(-518)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Caption
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Caption;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Caption = value;
			}
		}

		/// <summary>
		/// ComAliasName System.UInt32 marks the COM side as a packed OLE_COLOR value, which
		/// AxHost's helpers convert to and from System.Drawing.Color.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-501)]
		[Browsable(true)]
		[ComAliasName("System.UInt32")]
		public override Color BackColor
		{
			get
			{
				// The control's color is returned once properties are valid; otherwise the
				// inherited Control.BackColor is returned.
				if (this.ocx != null && PropsValid())
				{
					return AxHost.GetColorFromOleColor(this.ocx.BackColor);
				}
				return base.BackColor;
			}
			set
			{
				// Control.BackColor is written first, so any exception from the base setter stops
				// the call before the control is touched.
				base.BackColor = value;
				if (this.ocx != null)
				{
					// GetOleColorFromColor packs the Color into the OLE_COLOR integer the
					// control's property takes.
					this.ocx.BackColor = AxHost.GetOleColorFromColor(value);
				}
			}
		}

		/// <summary>
		/// Forwards the control's ready-state integer in both directions without interpreting it.
		/// No fallback applies, unlike the three stock properties above.
		/// </summary>
		[DispId(-525)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ReadyState
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReadyState", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ReadyState;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReadyState", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ReadyState = value;
			}
		}

		/// <summary>
		/// Color pass-through with OLE_COLOR conversion in both directions; like every non-stock
		/// member it throws while ocx is null.
		/// </summary>
		[ComAliasName("System.UInt32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual Color PlotAreaColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PlotAreaColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// GetColorFromOleColor unpacks the control's integer value into a
				// System.Drawing.Color on each read.
				return AxHost.GetColorFromOleColor(this.ocx.PlotAreaColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PlotAreaColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.PlotAreaColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Same OLE_COLOR conversion pattern as PlotAreaColor, applied to the control's
		/// GraphFrameColor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("System.UInt32")]
		[DispId(2)]
		public virtual Color GraphFrameColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GraphFrameColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return AxHost.GetColorFromOleColor(this.ocx.GraphFrameColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GraphFrameColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.GraphFrameColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Enum value from the interop library, passed straight through with no conversion or
		/// validation here.
		/// </summary>
		[DispId(3)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWGraph3DTrackModes TrackMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TrackMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.TrackMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TrackMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.TrackMode = value;
			}
		}

		/// <summary>
		/// Exposes a CWPlot3D COM object held by the control. Browsable(false) keeps it off the
		/// property grid, and the setter passes the given reference to the control.
		/// </summary>
		[DispId(4)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual CWPlot3D PlotTemplate
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PlotTemplate", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PlotTemplate;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PlotTemplate", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.PlotTemplate = value;
			}
		}

		/// <summary>
		/// Boolean flag stored in the control, not in this wrapper; nothing here caches it, so
		/// every read goes to the COM object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual bool ImmediateUpdates
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ImmediateUpdates", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ImmediateUpdates;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ImmediateUpdates", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ImmediateUpdates = value;
			}
		}

		/// <summary>
		/// Boolean pass-through; the wrapper does no local handling when it changes.
		/// </summary>
		[DispId(6)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool Windowless
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Windowless", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Windowless;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Windowless", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Windowless = value;
			}
		}

		/// <summary>
		/// OLE_COLOR pass-through for the caption color, converted with the same AxHost helpers as
		/// BackColor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(7)]
		[ComAliasName("System.UInt32")]
		public virtual Color CaptionColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return AxHost.GetColorFromOleColor(this.ocx.CaptionColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CaptionColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.CaptionColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Enum pass-through typed with the interop library's CWKeyboardModes.
		/// </summary>
		[DispId(8)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWKeyboardModes KeyboardMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyboardMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.KeyboardMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("KeyboardMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.KeyboardMode = value;
			}
		}

		/// <summary>
		/// Boolean pass-through to the control's GraphFrameVisible.
		/// </summary>
		[DispId(9)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool GraphFrameVisible
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GraphFrameVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.GraphFrameVisible;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GraphFrameVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.GraphFrameVisible = value;
			}
		}

		/// <summary>
		/// Boolean pass-through; each set is a separate COM call.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10)]
		public virtual bool Dither
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Dither", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Dither;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Dither", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Dither = value;
			}
		}

		/// <summary>
		/// Boolean pass-through to the control's FastDraw.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(11)]
		public virtual bool FastDraw
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FastDraw", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FastDraw;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FastDraw", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FastDraw = value;
			}
		}

		/// <summary>
		/// OLE_COLOR conversion in both directions, like GraphFrameColor.
		/// </summary>
		[DispId(12)]
		[ComAliasName("System.UInt32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color GridFrameColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridFrameColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return AxHost.GetColorFromOleColor(this.ocx.GridFrameColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridFrameColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.GridFrameColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Boolean pass-through to the control's GridSmoothing.
		/// </summary>
		[DispId(13)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool GridSmoothing
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridSmoothing", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.GridSmoothing;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridSmoothing", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.GridSmoothing = value;
			}
		}

		/// <summary>
		/// One of three plane flags (XY, XZ, YZ). Each is forwarded on its own, so setting one does
		/// not touch the other two.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(14)]
		public virtual bool GridXY
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridXY", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.GridXY;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridXY", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.GridXY = value;
			}
		}

		/// <summary>
		/// Second of the three independent plane flags.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(15)]
		public virtual bool GridXZ
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridXZ", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.GridXZ;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridXZ", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.GridXZ = value;
			}
		}

		/// <summary>
		/// Third of the three independent plane flags.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(16)]
		public virtual bool GridYZ
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridYZ", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.GridYZ;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GridYZ", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.GridYZ = value;
			}
		}

		/// <summary>
		/// Boolean pass-through; the light objects themselves are reached through the read-only
		/// Lights collection.
		/// </summary>
		[DispId(17)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool Lighting
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Lighting", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Lighting;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Lighting", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Lighting = value;
			}
		}

		/// <summary>
		/// OLE_COLOR conversion in both directions, like the other color properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(18)]
		[ComAliasName("System.UInt32")]
		public virtual Color AmbientLightColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AmbientLightColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return AxHost.GetColorFromOleColor(this.ocx.AmbientLightColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AmbientLightColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AmbientLightColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Enum pass-through typed with CWGraph3DProjectionStyles, with no validation here.
		/// </summary>
		[DispId(19)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWGraph3DProjectionStyles ProjectionStyle
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ProjectionStyle", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ProjectionStyle;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ProjectionStyle", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ProjectionStyle = value;
			}
		}

		/// <summary>
		/// Flag read and written on the control; this wrapper keeps no link between it and
		/// ViewDistance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(20)]
		public virtual bool ViewAutoDistance
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewAutoDistance", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewAutoDistance;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewAutoDistance", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewAutoDistance = value;
			}
		}

		/// <summary>
		/// Double pass-through with no range check here, so only the control decides which
		/// distances it accepts.
		/// </summary>
		[DispId(21)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ViewDistance
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewDistance", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewDistance;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewDistance", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewDistance = value;
			}
		}

		/// <summary>
		/// Double pass-through with no range or unit check on this side.
		/// </summary>
		[DispId(22)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ViewLatitude
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewLatitude", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewLatitude;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewLatitude", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewLatitude = value;
			}
		}

		/// <summary>
		/// Double pass-through, forwarded independently of ViewLatitude.
		/// </summary>
		[DispId(23)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ViewLongitude
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewLongitude", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewLongitude;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewLongitude", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewLongitude = value;
			}
		}

		/// <summary>
		/// Enum pass-through typed with CWGraph3DViewModes.
		/// </summary>
		[DispId(24)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWGraph3DViewModes ViewMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewMode = value;
			}
		}

		/// <summary>
		/// The three center coordinates are set one at a time. Each assignment reaches the control
		/// at once, so moving the center from (0,0,0) to (1,2,3) sends (1,0,0) and then (1,2,0)
		/// along the way.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(34)]
		public virtual double ViewXCenter
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewXCenter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewXCenter;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewXCenter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewXCenter = value;
			}
		}

		/// <summary>
		/// Double pass-through for the Y part of the view center.
		/// </summary>
		[DispId(35)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ViewYCenter
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewYCenter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewYCenter;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewYCenter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewYCenter = value;
			}
		}

		/// <summary>
		/// Double pass-through for the Z part of the view center.
		/// </summary>
		[DispId(36)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ViewZCenter
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewZCenter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ViewZCenter;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ViewZCenter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ViewZCenter = value;
			}
		}

		/// <summary>
		/// Boolean pass-through to the control's ClipData.
		/// </summary>
		[DispId(38)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ClipData
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ClipData", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ClipData;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ClipData", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ClipData = value;
			}
		}

		/// <summary>
		/// Boolean pass-through; this wrapper does not check whether such hardware exists.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(40)]
		public virtual bool Use3DHardwareAcceleration
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Use3DHardwareAcceleration", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Use3DHardwareAcceleration;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Use3DHardwareAcceleration", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Use3DHardwareAcceleration = value;
			}
		}

		/// <summary>
		/// Read-only: returns the control's plot collection object. With no setter here, callers
		/// change plots through the returned collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(25)]
		[Browsable(false)]
		public virtual CWPlots3D Plots
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Plots", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Plots;
			}
		}

		/// <summary>
		/// Read-only access to the control's axes collection, hidden from the property grid.
		/// </summary>
		[DispId(26)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual CWAxes3D Axes
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Axes", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Axes;
			}
		}

		/// <summary>
		/// Read-only access to the control's lights collection.
		/// </summary>
		[DispId(29)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWLights Lights
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Lights", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Lights;
			}
		}

		/// <summary>
		/// Read-only access to the control's 3D cursor collection; the name differs from the
		/// inherited Control.Cursor, so both members exist side by side.
		/// </summary>
		[Browsable(false)]
		[DispId(41)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWCursors3D Cursors
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Cursors", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Cursors;
			}
		}

		/// <summary>
		/// Private field-like event that holds the handler list. The public ClickEvent stores into
		/// it, and RaiseOnClickEvent reads it.
		/// </summary>
		event EventHandler ClickEventEvent;
		/// <summary>
		/// Named ClickEvent, so it stays separate from the Click event inherited from Control.
		/// </summary>
		public event EventHandler ClickEvent
		{
			// Lock-free add: read the current list, build a combined delegate, and publish it only
			// if the field still holds the list that was read. If another thread changed the field
			// meanwhile, CompareExchange returns the newer list and the loop retries with it.
			// Example: the list is A and another thread adds B. The first swap fails and handler
			// becomes A+B, so the retry stores A+B+value.
			add
			{
				EventHandler handler = this.ClickEventEvent;
				EventHandler handler2;
				do
				{
					handler2 = handler;
					EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.ClickEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			// Same retry loop using Delegate.Remove, which drops the last matching occurrence and
			// returns the list unchanged if the handler was never added. Removing the only handler
			// leaves the field null.
			remove
			{
				EventHandler handler = this.ClickEventEvent;
				EventHandler handler2;
				do
				{
					handler2 = handler;
					EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.ClickEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for DblClick, read by RaiseOnDblClick.
		/// </summary>
		event EventHandler DblClickEvent;
		/// <summary>
		/// The name differs from Control's DoubleClick, so both events exist side by side.
		/// </summary>
		public event EventHandler DblClick
		{
			// Same compare-and-swap retry as ClickEvent's add accessor.
			add
			{
				EventHandler handler = this.DblClickEvent;
				EventHandler handler2;
				do
				{
					handler2 = handler;
					EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.DblClickEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			// Same compare-and-swap retry with Delegate.Remove.
			remove
			{
				EventHandler handler = this.DblClickEvent;
				EventHandler handler2;
				do
				{
					handler2 = handler;
					EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.DblClickEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list whose delegate type takes the _DCWGraph3DEvents_MouseMoveEvent arguments
		/// that RaiseOnMouseMoveEvent forwards.
		/// </summary>
		event _DCWGraph3DEvents_MouseMoveEventHandler MouseMoveEventEvent;
		/// <summary>
		/// Suffixed with Event, so it stays distinct from the inherited Control.MouseMove.
		/// </summary>
		public event _DCWGraph3DEvents_MouseMoveEventHandler MouseMoveEvent
		{
			add
			{
				_DCWGraph3DEvents_MouseMoveEventHandler handler = this.MouseMoveEventEvent;
				_DCWGraph3DEvents_MouseMoveEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_MouseMoveEventHandler value2 = (_DCWGraph3DEvents_MouseMoveEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_MouseMoveEventHandler>(ref this.MouseMoveEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_MouseMoveEventHandler handler = this.MouseMoveEventEvent;
				_DCWGraph3DEvents_MouseMoveEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_MouseMoveEventHandler value2 = (_DCWGraph3DEvents_MouseMoveEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_MouseMoveEventHandler>(ref this.MouseMoveEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for MouseUpEvent.
		/// </summary>
		event _DCWGraph3DEvents_MouseUpEventHandler MouseUpEventEvent;
		/// <summary>
		/// Distinct from Control.MouseUp; handlers receive the control's own event-args type, not
		/// MouseEventArgs.
		/// </summary>
		public event _DCWGraph3DEvents_MouseUpEventHandler MouseUpEvent
		{
			add
			{
				_DCWGraph3DEvents_MouseUpEventHandler handler = this.MouseUpEventEvent;
				_DCWGraph3DEvents_MouseUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_MouseUpEventHandler value2 = (_DCWGraph3DEvents_MouseUpEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_MouseUpEventHandler>(ref this.MouseUpEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_MouseUpEventHandler handler = this.MouseUpEventEvent;
				_DCWGraph3DEvents_MouseUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_MouseUpEventHandler value2 = (_DCWGraph3DEvents_MouseUpEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_MouseUpEventHandler>(ref this.MouseUpEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for MouseDownEvent.
		/// </summary>
		event _DCWGraph3DEvents_MouseDownEventHandler MouseDownEventEvent;
		/// <summary>
		/// Distinct from Control.MouseDown, with the same lock-free accessors as ClickEvent.
		/// </summary>
		public event _DCWGraph3DEvents_MouseDownEventHandler MouseDownEvent
		{
			add
			{
				_DCWGraph3DEvents_MouseDownEventHandler handler = this.MouseDownEventEvent;
				_DCWGraph3DEvents_MouseDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_MouseDownEventHandler value2 = (_DCWGraph3DEvents_MouseDownEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_MouseDownEventHandler>(ref this.MouseDownEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_MouseDownEventHandler handler = this.MouseDownEventEvent;
				_DCWGraph3DEvents_MouseDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_MouseDownEventHandler value2 = (_DCWGraph3DEvents_MouseDownEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_MouseDownEventHandler>(ref this.MouseDownEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for KeyDownEvent.
		/// </summary>
		event _DCWGraph3DEvents_KeyDownEventHandler KeyDownEventEvent;
		/// <summary>
		/// Distinct from Control.KeyDown; handlers get the control's key event-args object.
		/// </summary>
		public event _DCWGraph3DEvents_KeyDownEventHandler KeyDownEvent
		{
			add
			{
				_DCWGraph3DEvents_KeyDownEventHandler handler = this.KeyDownEventEvent;
				_DCWGraph3DEvents_KeyDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_KeyDownEventHandler value2 = (_DCWGraph3DEvents_KeyDownEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_KeyDownEventHandler>(ref this.KeyDownEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_KeyDownEventHandler handler = this.KeyDownEventEvent;
				_DCWGraph3DEvents_KeyDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_KeyDownEventHandler value2 = (_DCWGraph3DEvents_KeyDownEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_KeyDownEventHandler>(ref this.KeyDownEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for KeyPressEvent.
		/// </summary>
		event _DCWGraph3DEvents_KeyPressEventHandler KeyPressEventEvent;
		/// <summary>
		/// Distinct from Control.KeyPress.
		/// </summary>
		public event _DCWGraph3DEvents_KeyPressEventHandler KeyPressEvent
		{
			add
			{
				_DCWGraph3DEvents_KeyPressEventHandler handler = this.KeyPressEventEvent;
				_DCWGraph3DEvents_KeyPressEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_KeyPressEventHandler value2 = (_DCWGraph3DEvents_KeyPressEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_KeyPressEventHandler>(ref this.KeyPressEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_KeyPressEventHandler handler = this.KeyPressEventEvent;
				_DCWGraph3DEvents_KeyPressEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_KeyPressEventHandler value2 = (_DCWGraph3DEvents_KeyPressEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_KeyPressEventHandler>(ref this.KeyPressEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for KeyUpEvent.
		/// </summary>
		event _DCWGraph3DEvents_KeyUpEventHandler KeyUpEventEvent;
		/// <summary>
		/// Distinct from Control.KeyUp.
		/// </summary>
		public event _DCWGraph3DEvents_KeyUpEventHandler KeyUpEvent
		{
			add
			{
				_DCWGraph3DEvents_KeyUpEventHandler handler = this.KeyUpEventEvent;
				_DCWGraph3DEvents_KeyUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_KeyUpEventHandler value2 = (_DCWGraph3DEvents_KeyUpEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_KeyUpEventHandler>(ref this.KeyUpEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_KeyUpEventHandler handler = this.KeyUpEventEvent;
				_DCWGraph3DEvents_KeyUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_KeyUpEventHandler value2 = (_DCWGraph3DEvents_KeyUpEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_KeyUpEventHandler>(ref this.KeyUpEventEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for PlotMouseDown.
		/// </summary>
		event _DCWGraph3DEvents_PlotMouseDownEventHandler PlotMouseDownEvent;
		/// <summary>
		/// PlotMouseDown is the class's DefaultEvent, so double-clicking the control in a designer
		/// wires a handler to this event.
		/// </summary>
		public event _DCWGraph3DEvents_PlotMouseDownEventHandler PlotMouseDown
		{
			add
			{
				_DCWGraph3DEvents_PlotMouseDownEventHandler handler = this.PlotMouseDownEvent;
				_DCWGraph3DEvents_PlotMouseDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotMouseDownEventHandler value2 = (_DCWGraph3DEvents_PlotMouseDownEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotMouseDownEventHandler>(ref this.PlotMouseDownEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_PlotMouseDownEventHandler handler = this.PlotMouseDownEvent;
				_DCWGraph3DEvents_PlotMouseDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotMouseDownEventHandler value2 = (_DCWGraph3DEvents_PlotMouseDownEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotMouseDownEventHandler>(ref this.PlotMouseDownEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for PlotMouseMove.
		/// </summary>
		event _DCWGraph3DEvents_PlotMouseMoveEventHandler PlotMouseMoveEvent;
		/// <summary>
		/// Raised through RaiseOnPlotMouseMove with the control's own event-args type.
		/// </summary>
		public event _DCWGraph3DEvents_PlotMouseMoveEventHandler PlotMouseMove
		{
			add
			{
				_DCWGraph3DEvents_PlotMouseMoveEventHandler handler = this.PlotMouseMoveEvent;
				_DCWGraph3DEvents_PlotMouseMoveEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotMouseMoveEventHandler value2 = (_DCWGraph3DEvents_PlotMouseMoveEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotMouseMoveEventHandler>(ref this.PlotMouseMoveEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_PlotMouseMoveEventHandler handler = this.PlotMouseMoveEvent;
				_DCWGraph3DEvents_PlotMouseMoveEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotMouseMoveEventHandler value2 = (_DCWGraph3DEvents_PlotMouseMoveEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotMouseMoveEventHandler>(ref this.PlotMouseMoveEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for PlotMouseUp.
		/// </summary>
		event _DCWGraph3DEvents_PlotMouseUpEventHandler PlotMouseUpEvent;
		/// <summary>
		/// Raised through RaiseOnPlotMouseUp.
		/// </summary>
		public event _DCWGraph3DEvents_PlotMouseUpEventHandler PlotMouseUp
		{
			add
			{
				_DCWGraph3DEvents_PlotMouseUpEventHandler handler = this.PlotMouseUpEvent;
				_DCWGraph3DEvents_PlotMouseUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotMouseUpEventHandler value2 = (_DCWGraph3DEvents_PlotMouseUpEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotMouseUpEventHandler>(ref this.PlotMouseUpEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_PlotMouseUpEventHandler handler = this.PlotMouseUpEvent;
				_DCWGraph3DEvents_PlotMouseUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotMouseUpEventHandler value2 = (_DCWGraph3DEvents_PlotMouseUpEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotMouseUpEventHandler>(ref this.PlotMouseUpEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for PlotAreaMouseDown.
		/// </summary>
		event _DCWGraph3DEvents_PlotAreaMouseDownEventHandler PlotAreaMouseDownEvent;
		/// <summary>
		/// Raised through RaiseOnPlotAreaMouseDown.
		/// </summary>
		public event _DCWGraph3DEvents_PlotAreaMouseDownEventHandler PlotAreaMouseDown
		{
			add
			{
				_DCWGraph3DEvents_PlotAreaMouseDownEventHandler handler = this.PlotAreaMouseDownEvent;
				_DCWGraph3DEvents_PlotAreaMouseDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotAreaMouseDownEventHandler value2 = (_DCWGraph3DEvents_PlotAreaMouseDownEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotAreaMouseDownEventHandler>(ref this.PlotAreaMouseDownEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_PlotAreaMouseDownEventHandler handler = this.PlotAreaMouseDownEvent;
				_DCWGraph3DEvents_PlotAreaMouseDownEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotAreaMouseDownEventHandler value2 = (_DCWGraph3DEvents_PlotAreaMouseDownEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotAreaMouseDownEventHandler>(ref this.PlotAreaMouseDownEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for PlotAreaMouseMove.
		/// </summary>
		event _DCWGraph3DEvents_PlotAreaMouseMoveEventHandler PlotAreaMouseMoveEvent;
		/// <summary>
		/// Raised through RaiseOnPlotAreaMouseMove.
		/// </summary>
		public event _DCWGraph3DEvents_PlotAreaMouseMoveEventHandler PlotAreaMouseMove
		{
			add
			{
				_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler handler = this.PlotAreaMouseMoveEvent;
				_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler value2 = (_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler>(ref this.PlotAreaMouseMoveEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler handler = this.PlotAreaMouseMoveEvent;
				_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler value2 = (_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotAreaMouseMoveEventHandler>(ref this.PlotAreaMouseMoveEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for PlotAreaMouseUp.
		/// </summary>
		event _DCWGraph3DEvents_PlotAreaMouseUpEventHandler PlotAreaMouseUpEvent;
		/// <summary>
		/// Raised through RaiseOnPlotAreaMouseUp.
		/// </summary>
		public event _DCWGraph3DEvents_PlotAreaMouseUpEventHandler PlotAreaMouseUp
		{
			add
			{
				_DCWGraph3DEvents_PlotAreaMouseUpEventHandler handler = this.PlotAreaMouseUpEvent;
				_DCWGraph3DEvents_PlotAreaMouseUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotAreaMouseUpEventHandler value2 = (_DCWGraph3DEvents_PlotAreaMouseUpEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotAreaMouseUpEventHandler>(ref this.PlotAreaMouseUpEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_PlotAreaMouseUpEventHandler handler = this.PlotAreaMouseUpEvent;
				_DCWGraph3DEvents_PlotAreaMouseUpEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PlotAreaMouseUpEventHandler value2 = (_DCWGraph3DEvents_PlotAreaMouseUpEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PlotAreaMouseUpEventHandler>(ref this.PlotAreaMouseUpEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for Zoom.
		/// </summary>
		event _DCWGraph3DEvents_ZoomEventHandler ZoomEvent;
		/// <summary>
		/// Raised through RaiseOnZoom, which forwards the control's event-args object as is.
		/// </summary>
		public event _DCWGraph3DEvents_ZoomEventHandler Zoom
		{
			add
			{
				_DCWGraph3DEvents_ZoomEventHandler handler = this.ZoomEvent;
				_DCWGraph3DEvents_ZoomEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_ZoomEventHandler value2 = (_DCWGraph3DEvents_ZoomEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_ZoomEventHandler>(ref this.ZoomEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_ZoomEventHandler handler = this.ZoomEvent;
				_DCWGraph3DEvents_ZoomEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_ZoomEventHandler value2 = (_DCWGraph3DEvents_ZoomEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_ZoomEventHandler>(ref this.ZoomEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for Pan.
		/// </summary>
		event _DCWGraph3DEvents_PanEventHandler PanEvent;
		/// <summary>
		/// Raised through RaiseOnPan.
		/// </summary>
		public event _DCWGraph3DEvents_PanEventHandler Pan
		{
			add
			{
				_DCWGraph3DEvents_PanEventHandler handler = this.PanEvent;
				_DCWGraph3DEvents_PanEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PanEventHandler value2 = (_DCWGraph3DEvents_PanEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PanEventHandler>(ref this.PanEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_PanEventHandler handler = this.PanEvent;
				_DCWGraph3DEvents_PanEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_PanEventHandler value2 = (_DCWGraph3DEvents_PanEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_PanEventHandler>(ref this.PanEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for Rotate.
		/// </summary>
		event _DCWGraph3DEvents_RotateEventHandler RotateEvent;
		/// <summary>
		/// Raised through RaiseOnRotate.
		/// </summary>
		public event _DCWGraph3DEvents_RotateEventHandler Rotate
		{
			add
			{
				_DCWGraph3DEvents_RotateEventHandler handler = this.RotateEvent;
				_DCWGraph3DEvents_RotateEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_RotateEventHandler value2 = (_DCWGraph3DEvents_RotateEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_RotateEventHandler>(ref this.RotateEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_RotateEventHandler handler = this.RotateEvent;
				_DCWGraph3DEvents_RotateEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_RotateEventHandler value2 = (_DCWGraph3DEvents_RotateEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_RotateEventHandler>(ref this.RotateEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for CursorChange.
		/// </summary>
		event _DCWGraph3DEvents_CursorChangeEventHandler CursorChangeEvent;
		/// <summary>
		/// Raised through RaiseOnCursorChange.
		/// </summary>
		public event _DCWGraph3DEvents_CursorChangeEventHandler CursorChange
		{
			add
			{
				_DCWGraph3DEvents_CursorChangeEventHandler handler = this.CursorChangeEvent;
				_DCWGraph3DEvents_CursorChangeEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_CursorChangeEventHandler value2 = (_DCWGraph3DEvents_CursorChangeEventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_CursorChangeEventHandler>(ref this.CursorChangeEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				_DCWGraph3DEvents_CursorChangeEventHandler handler = this.CursorChangeEvent;
				_DCWGraph3DEvents_CursorChangeEventHandler handler2;
				do
				{
					handler2 = handler;
					_DCWGraph3DEvents_CursorChangeEventHandler value2 = (_DCWGraph3DEvents_CursorChangeEventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<_DCWGraph3DEvents_CursorChangeEventHandler>(ref this.CursorChangeEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Backing list for ReadyStateChange, typed as a plain EventHandler.
		/// </summary>
		event EventHandler ReadyStateChangeEvent;
		/// <summary>
		/// Raised through RaiseOnReadyStateChange with plain EventArgs.
		/// </summary>
		public event EventHandler ReadyStateChange
		{
			add
			{
				EventHandler handler = this.ReadyStateChangeEvent;
				EventHandler handler2;
				do
				{
					handler2 = handler;
					EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.ReadyStateChangeEvent, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				EventHandler handler = this.ReadyStateChangeEvent;
				EventHandler handler2;
				do
				{
					handler2 = handler;
					EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref this.ReadyStateChangeEvent, value2, handler2);
				}
				while (handler != handler2);
			}
		}

		/// <summary>
		/// Passes the file name to the control unchanged. Any path or file error comes from the
		/// control and surfaces as an exception from the interop call.
		/// </summary>
		public virtual void ImportStyle(string fileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ImportStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ImportStyle(fileName);
		}

		/// <summary>
		/// Counterpart of ImportStyle; the file name is forwarded unchanged.
		/// </summary>
		public virtual void ExportStyle(string fileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ExportStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ExportStyle(fileName);
		}

		/// <summary>
		/// Forwards to the control's ClearData, with the same null-ocx guard as every method.
		/// </summary>
		public virtual void ClearData()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ClearData();
		}

		/// <summary>
		/// Asks the control for a StdPicture of itself.
		/// </summary>
		public virtual Image ControlImage()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ControlImage", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			stdole.StdPicture stdPicture = this.ocx.ControlImage();
			// GetPictureFromIPicture turns that COM picture into a System.Drawing.Image.
			return GetPictureFromIPicture(stdPicture);
		}

		/// <summary>
		/// Overload without wMatrix. The interop method takes a second parameter, so the call goes
		/// through reflection, with Missing.Value in that slot. COM interop passes Missing.Value as
		/// an omitted optional argument. Exceptions from the control come back wrapped in
		/// TargetInvocationException, unlike the direct call in the two-argument overload.
		/// </summary>
		public virtual void Plot3DSimpleSurface(object zMatrix)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DSimpleSurface", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// Sized to the full parameter list; Invoke throws TargetParameterCountException if the
			// length differs.
			object[] array = new object[2];
			array[0] = zMatrix;
			// Missing.Value marks the trailing argument as omitted, not as a null value.
			array[1] = Missing.Value;
			Type type = typeof(_DCWGraph3D);
			// GetMethod looks the member up by name only. It returns the single interface method
			// or throws AmbiguousMatchException if that name is overloaded.
			MethodInfo method = type.GetMethod("Plot3DSimpleSurface");
			// Invoke dispatches the interface method on the ocx object with the prepared array.
			method.Invoke(this.ocx, array);
		}

		/// <summary>
		/// Full overload: a direct early-bound call with both matrices.
		/// </summary>
		public virtual void Plot3DSimpleSurface(object zMatrix, object wMatrix)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DSimpleSurface", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Plot3DSimpleSurface(zMatrix, wMatrix);
		}

		/// <summary>
		/// Uses the same reflection route as the one-matrix Plot3DSimpleSurface, with Missing.Value
		/// in the fourth slot for the omitted wMatrix.
		/// </summary>
		public virtual void Plot3DSurface(object xVector, object yVector, object zMatrix)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DSurface", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// The three given arguments fill the slots in declared order, then the omitted one;
			// reordering them would pass the vectors to the wrong parameters.
			object[] array = new object[4];
			array[0] = xVector;
			array[1] = yVector;
			array[2] = zMatrix;
			array[3] = Missing.Value;
			Type type = typeof(_DCWGraph3D);
			MethodInfo method = type.GetMethod("Plot3DSurface");
			method.Invoke(this.ocx, array);
		}

		/// <summary>
		/// Direct call with all four arguments, so control errors are not wrapped by reflection.
		/// </summary>
		public virtual void Plot3DSurface(object xVector, object yVector, object zMatrix, object wMatrix)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DSurface", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Plot3DSurface(xVector, yVector, zMatrix, wMatrix);
		}

		/// <summary>
		/// Three-matrix form, using the same reflection route with Missing.Value standing for the
		/// omitted fourth matrix.
		/// </summary>
		public virtual void Plot3DParametricSurface(object xMatrix, object yMatrix, object zMatrix)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DParametricSurface", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] array = new object[4];
			array[0] = xMatrix;
			array[1] = yMatrix;
			array[2] = zMatrix;
			array[3] = Missing.Value;
			Type type = typeof(_DCWGraph3D);
			MethodInfo method = type.GetMethod("Plot3DParametricSurface");
			method.Invoke(this.ocx, array);
		}

		/// <summary>
		/// Direct call with all four matrices.
		/// </summary>
		public virtual void Plot3DParametricSurface(object xMatrix, object yMatrix, object zMatrix, object wMatrix)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DParametricSurface", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Plot3DParametricSurface(xMatrix, yMatrix, zMatrix, wMatrix);
		}

		/// <summary>
		/// Three-vector form, invoked by reflection with the fourth argument marked as omitted.
		/// </summary>
		public virtual void Plot3DCurve(object xVector, object yVector, object zVector)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DCurve", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] array = new object[4];
			array[0] = xVector;
			array[1] = yVector;
			array[2] = zVector;
			array[3] = Missing.Value;
			Type type = typeof(_DCWGraph3D);
			MethodInfo method = type.GetMethod("Plot3DCurve");
			method.Invoke(this.ocx, array);
		}

		/// <summary>
		/// Direct call passing wVector as well.
		/// </summary>
		public virtual void Plot3DCurve(object xVector, object yVector, object zVector, object wVector)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DCurve", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Plot3DCurve(xVector, yVector, zVector, wVector);
		}

		/// <summary>
		/// The constructor registers this as the about-box delegate. It forwards to the control and
		/// throws while ocx is not attached.
		/// </summary>
		public virtual void AboutBox()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AboutBox();
		}

		/// <summary>
		/// Forwards to the control's SetDefaultView; no view property is changed on this side.
		/// </summary>
		public virtual void SetDefaultView()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDefaultView", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetDefaultView();
		}

		/// <summary>
		/// Three-vector form, invoked by reflection with Missing.Value in the fourth slot.
		/// </summary>
		public virtual void Plot3DMesh(object xVector, object yVector, object zVector)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DMesh", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] array = new object[4];
			array[0] = xVector;
			array[1] = yVector;
			array[2] = zVector;
			array[3] = Missing.Value;
			Type type = typeof(_DCWGraph3D);
			MethodInfo method = type.GetMethod("Plot3DMesh");
			method.Invoke(this.ocx, array);
		}

		/// <summary>
		/// Direct call with all four vectors.
		/// </summary>
		public virtual void Plot3DMesh(object xVector, object yVector, object zVector, object wVector)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Plot3DMesh", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Plot3DMesh(xVector, yVector, zVector, wVector);
		}

		/// <summary>
		/// Like ControlImage, but passes the horizontal and vertical resolution to the control. No
		/// check is made here, so zero or negative values reach the control as given.
		/// </summary>
		public virtual Image ControlImageEx(int dpiX, int dpiY)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ControlImageEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			stdole.StdPicture stdPicture = this.ocx.ControlImageEx(dpiX, dpiY);
			return GetPictureFromIPicture(stdPicture);
		}


        /// <summary>
        /// Connects the event sink. It creates the multicaster bound to this host, then registers
        /// it for _DCWGraph3DEvents with the control's connection point through
        /// ConnectionPointCookie. It relies on ocx already being set. Any exception is swallowed,
        /// which leaves events silent and cookie null.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster is created before the cookie, so it exists by the time the
                // connection can deliver calls.
                eventMulticaster = new AxCWGraph3DEventMulticaster(this);
                cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(_DCWGraph3DEvents));

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Breaks the connection made by CreateSink. If CreateSink failed, cookie is null, and the
        /// resulting exception is caught here along with any failure from Disconnect itself.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets the COM object from GetOcx and casts it to the control's dispatch interface. If the
        /// cast throws, the exception is swallowed and ocx keeps its null value, so later member
        /// calls throw InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = (CW3DGraphLib._DCWGraph3D)this.GetOcx();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can raise ClickEvent. With no subscribers the
        /// call does nothing.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e)
        {
            if (ClickEventEvent != null)
            {
                ClickEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards sender and arguments unchanged to the DblClick handlers, if any.
        /// </summary>
        internal void RaiseOnDblClick(object sender, EventArgs e)
        {
            if (DblClickEvent != null)
            {
                DblClickEvent(sender, e);
            }
        }

        /// <summary>
        /// Passes the control's mouse-move event-args object to the handlers as received.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, AxCW3DGraphLib._DCWGraph3DEvents_MouseMoveEvent e)
        {
            if (MouseMoveEventEvent != null)
            {
                MouseMoveEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Same null-checked forwarding for MouseUpEvent.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, AxCW3DGraphLib._DCWGraph3DEvents_MouseUpEvent e)
        {
            if (MouseUpEventEvent != null)
            {
                MouseUpEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Same null-checked forwarding for MouseDownEvent.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, AxCW3DGraphLib._DCWGraph3DEvents_MouseDownEvent e)
        {
            if (MouseDownEventEvent != null)
            {
                MouseDownEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards the key event-args object to the KeyDownEvent handlers.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, AxCW3DGraphLib._DCWGraph3DEvents_KeyDownEvent e)
        {
            if (KeyDownEventEvent != null)
            {
                KeyDownEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards to the KeyPressEvent handlers if any are attached.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, AxCW3DGraphLib._DCWGraph3DEvents_KeyPressEvent e)
        {
            if (KeyPressEventEvent != null)
            {
                KeyPressEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Forwards to the KeyUpEvent handlers if any are attached.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, AxCW3DGraphLib._DCWGraph3DEvents_KeyUpEvent e)
        {
            if (KeyUpEventEvent != null)
            {
                KeyUpEventEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises PlotMouseDown, the designer's default event, when it has handlers.
        /// </summary>
        internal void RaiseOnPlotMouseDown(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PlotMouseDownEvent e)
        {
            if (PlotMouseDownEvent != null)
            {
                PlotMouseDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises PlotMouseMove when it has handlers.
        /// </summary>
        internal void RaiseOnPlotMouseMove(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PlotMouseMoveEvent e)
        {
            if (PlotMouseMoveEvent != null)
            {
                PlotMouseMoveEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises PlotMouseUp when it has handlers.
        /// </summary>
        internal void RaiseOnPlotMouseUp(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PlotMouseUpEvent e)
        {
            if (PlotMouseUpEvent != null)
            {
                PlotMouseUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises PlotAreaMouseDown when it has handlers.
        /// </summary>
        internal void RaiseOnPlotAreaMouseDown(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PlotAreaMouseDownEvent e)
        {
            if (PlotAreaMouseDownEvent != null)
            {
                PlotAreaMouseDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises PlotAreaMouseMove when it has handlers.
        /// </summary>
        internal void RaiseOnPlotAreaMouseMove(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PlotAreaMouseMoveEvent e)
        {
            if (PlotAreaMouseMoveEvent != null)
            {
                PlotAreaMouseMoveEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises PlotAreaMouseUp when it has handlers.
        /// </summary>
        internal void RaiseOnPlotAreaMouseUp(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PlotAreaMouseUpEvent e)
        {
            if (PlotAreaMouseUpEvent != null)
            {
                PlotAreaMouseUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises Zoom with the event-args object unchanged.
        /// </summary>
        internal void RaiseOnZoom(object sender, AxCW3DGraphLib._DCWGraph3DEvents_ZoomEvent e)
        {
            if (ZoomEvent != null)
            {
                ZoomEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises Pan with the event-args object unchanged.
        /// </summary>
        internal void RaiseOnPan(object sender, AxCW3DGraphLib._DCWGraph3DEvents_PanEvent e)
        {
            if (PanEvent != null)
            {
                PanEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises Rotate with the event-args object unchanged.
        /// </summary>
        internal void RaiseOnRotate(object sender, AxCW3DGraphLib._DCWGraph3DEvents_RotateEvent e)
        {
            if (RotateEvent != null)
            {
                RotateEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises CursorChange when it has handlers.
        /// </summary>
        internal void RaiseOnCursorChange(object sender, AxCW3DGraphLib._DCWGraph3DEvents_CursorChangeEvent e)
        {
            if (CursorChangeEvent != null)
            {
                CursorChangeEvent(sender, e);
            }
        }

        /// <summary>
        /// Raises ReadyStateChange with plain EventArgs when it has handlers.
        /// </summary>
        internal void RaiseOnReadyStateChange(object sender, EventArgs e)
        {
            if (ReadyStateChangeEvent != null)
            {
                ReadyStateChangeEvent(sender, e);
            }
        }

    }



}
