// The parts of the generated wrapper that AxCWGraph3D.cs refers to: the event sink, the event
// handler delegates and their argument classes.
namespace AxCW3DGraphLib
{
	using System;

	/// <summary>
	/// The sink registered on the control's event connection point by AxCWGraph3D.CreateSink. Each
	/// call from the control is passed on to the matching RaiseOn method, with the parent as sender.
	/// </summary>
	public class AxCWGraph3DEventMulticaster : CW3DGraphLib._DCWGraph3DEvents
	{
		/// <summary>
		/// The control whose RaiseOn methods receive every forwarded call. It is set once by the
		/// constructor, and each method below also passes it as the sender.
		/// </summary>
		private AxCWGraph3D parent;

		/// <summary>
		/// A null parent is accepted here, but the first event the control fires would then throw
		/// NullReferenceException.
		/// </summary>
		public AxCWGraph3DEventMulticaster(AxCWGraph3D parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Click, DblClick and ReadyStateChange pass the shared EventArgs.Empty, so no object is
		/// made for these calls.
		/// </summary>
		public virtual void Click()
		{
			this.parent.RaiseOnClickEvent(this.parent, EventArgs.Empty);
		}

		public virtual void DblClick()
		{
			this.parent.RaiseOnDblClick(this.parent, EventArgs.Empty);
		}

		/// <summary>
		/// MouseDown is the only call whose arguments reach the handler. Each call copies the four
		/// values into a new args object without changing them.
		/// </summary>
		public virtual void MouseDown(short button, short shift, int x, int y)
		{
			this.parent.RaiseOnMouseDownEvent(this.parent, new _DCWGraph3DEvents_MouseDownEvent(button, shift, x, y));
		}

		/// <summary>
		/// This call takes no parameters, so the args object it builds is empty. The key, plot,
		/// plot area, zoom, pan, rotate and cursor calls below work the same way.
		/// </summary>
		public virtual void MouseUp()
		{
			this.parent.RaiseOnMouseUpEvent(this.parent, new _DCWGraph3DEvents_MouseUpEvent());
		}

		public virtual void MouseMove()
		{
			this.parent.RaiseOnMouseMoveEvent(this.parent, new _DCWGraph3DEvents_MouseMoveEvent());
		}

		public virtual void KeyDown()
		{
			this.parent.RaiseOnKeyDownEvent(this.parent, new _DCWGraph3DEvents_KeyDownEvent());
		}

		public virtual void KeyPress()
		{
			this.parent.RaiseOnKeyPressEvent(this.parent, new _DCWGraph3DEvents_KeyPressEvent());
		}

		public virtual void KeyUp()
		{
			this.parent.RaiseOnKeyUpEvent(this.parent, new _DCWGraph3DEvents_KeyUpEvent());
		}

		/// <summary>
		/// The Plot and PlotArea calls follow the same pattern. Each call makes a new, empty args
		/// object, so a handler that keeps one never sees it reused by a later event.
		/// </summary>
		public virtual void PlotMouseDown()
		{
			this.parent.RaiseOnPlotMouseDown(this.parent, new _DCWGraph3DEvents_PlotMouseDownEvent());
		}

		public virtual void PlotMouseMove()
		{
			this.parent.RaiseOnPlotMouseMove(this.parent, new _DCWGraph3DEvents_PlotMouseMoveEvent());
		}

		public virtual void PlotMouseUp()
		{
			this.parent.RaiseOnPlotMouseUp(this.parent, new _DCWGraph3DEvents_PlotMouseUpEvent());
		}

		public virtual void PlotAreaMouseDown()
		{
			this.parent.RaiseOnPlotAreaMouseDown(this.parent, new _DCWGraph3DEvents_PlotAreaMouseDownEvent());
		}

		public virtual void PlotAreaMouseMove()
		{
			this.parent.RaiseOnPlotAreaMouseMove(this.parent, new _DCWGraph3DEvents_PlotAreaMouseMoveEvent());
		}

		public virtual void PlotAreaMouseUp()
		{
			this.parent.RaiseOnPlotAreaMouseUp(this.parent, new _DCWGraph3DEvents_PlotAreaMouseUpEvent());
		}

		public virtual void Zoom()
		{
			this.parent.RaiseOnZoom(this.parent, new _DCWGraph3DEvents_ZoomEvent());
		}

		public virtual void Pan()
		{
			this.parent.RaiseOnPan(this.parent, new _DCWGraph3DEvents_PanEvent());
		}

		public virtual void Rotate()
		{
			this.parent.RaiseOnRotate(this.parent, new _DCWGraph3DEvents_RotateEvent());
		}

		public virtual void CursorChange()
		{
			this.parent.RaiseOnCursorChange(this.parent, new _DCWGraph3DEvents_CursorChangeEvent());
		}

		/// <summary>
		/// ReadyStateChange, like Click, passes EventArgs.Empty.
		/// </summary>
		public virtual void ReadyStateChange()
		{
			this.parent.RaiseOnReadyStateChange(this.parent, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Each delegate pairs the sender with one args class below. Click, DblClick and
	/// ReadyStateChange pass EventArgs rather than one of these classes, so none of these delegates
	/// fits them.
	/// </summary>
	public delegate void _DCWGraph3DEvents_MouseDownEventHandler(object sender, _DCWGraph3DEvents_MouseDownEvent e);
	public delegate void _DCWGraph3DEvents_MouseUpEventHandler(object sender, _DCWGraph3DEvents_MouseUpEvent e);
	public delegate void _DCWGraph3DEvents_MouseMoveEventHandler(object sender, _DCWGraph3DEvents_MouseMoveEvent e);
	public delegate void _DCWGraph3DEvents_KeyDownEventHandler(object sender, _DCWGraph3DEvents_KeyDownEvent e);
	public delegate void _DCWGraph3DEvents_KeyPressEventHandler(object sender, _DCWGraph3DEvents_KeyPressEvent e);
	public delegate void _DCWGraph3DEvents_KeyUpEventHandler(object sender, _DCWGraph3DEvents_KeyUpEvent e);
	public delegate void _DCWGraph3DEvents_PlotMouseDownEventHandler(object sender, _DCWGraph3DEvents_PlotMouseDownEvent e);
	public delegate void _DCWGraph3DEvents_PlotMouseMoveEventHandler(object sender, _DCWGraph3DEvents_PlotMouseMoveEvent e);
	public delegate void _DCWGraph3DEvents_PlotMouseUpEventHandler(object sender, _DCWGraph3DEvents_PlotMouseUpEvent e);
	public delegate void _DCWGraph3DEvents_PlotAreaMouseDownEventHandler(object sender, _DCWGraph3DEvents_PlotAreaMouseDownEvent e);
	public delegate void _DCWGraph3DEvents_PlotAreaMouseMoveEventHandler(object sender, _DCWGraph3DEvents_PlotAreaMouseMoveEvent e);
	public delegate void _DCWGraph3DEvents_PlotAreaMouseUpEventHandler(object sender, _DCWGraph3DEvents_PlotAreaMouseUpEvent e);
	public delegate void _DCWGraph3DEvents_ZoomEventHandler(object sender, _DCWGraph3DEvents_ZoomEvent e);
	public delegate void _DCWGraph3DEvents_PanEventHandler(object sender, _DCWGraph3DEvents_PanEvent e);
	public delegate void _DCWGraph3DEvents_RotateEventHandler(object sender, _DCWGraph3DEvents_RotateEvent e);
	public delegate void _DCWGraph3DEvents_CursorChangeEventHandler(object sender, _DCWGraph3DEvents_CursorChangeEvent e);

	/// <summary>
	/// Button and shift follow the ActiveX convention: button 1 left, 2 right, 4 middle; shift 0 when
	/// no Shift, Ctrl or Alt key is held. x and y are in control coordinates.
	/// </summary>
	public class _DCWGraph3DEvents_MouseDownEvent
	{
		/// <summary>
		/// These are public fields, not read-only, so a handler can change them. Every later
		/// handler on the same event then sees the changed values, because one object is shared by
		/// all handlers of a call.
		/// </summary>
		public short button;
		public short shift;
		public int x;
		public int y;

		/// <summary>
		/// The values are stored exactly as the control passed them, with no range check or
		/// conversion. For example, button 1, shift 0, x 10 and y 20 arrive unchanged.
		/// </summary>
		public _DCWGraph3DEvents_MouseDownEvent(short button, short shift, int x, int y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	// The other events carry no data: no caller reads any.
	public class _DCWGraph3DEvents_MouseUpEvent
	{
	}

	public class _DCWGraph3DEvents_MouseMoveEvent
	{
	}

	public class _DCWGraph3DEvents_KeyDownEvent
	{
	}

	public class _DCWGraph3DEvents_KeyPressEvent
	{
	}

	public class _DCWGraph3DEvents_KeyUpEvent
	{
	}

	public class _DCWGraph3DEvents_PlotMouseDownEvent
	{
	}

	public class _DCWGraph3DEvents_PlotMouseMoveEvent
	{
	}

	public class _DCWGraph3DEvents_PlotMouseUpEvent
	{
	}

	public class _DCWGraph3DEvents_PlotAreaMouseDownEvent
	{
	}

	public class _DCWGraph3DEvents_PlotAreaMouseMoveEvent
	{
	}

	public class _DCWGraph3DEvents_PlotAreaMouseUpEvent
	{
	}

	/// <summary>
	/// The Zoom, Pan and Rotate args carry no fields. A handler can learn only that the event
	/// happened and which control sent it.
	/// </summary>
	public class _DCWGraph3DEvents_ZoomEvent
	{
	}

	public class _DCWGraph3DEvents_PanEvent
	{
	}

	public class _DCWGraph3DEvents_RotateEvent
	{
	}

	/// <summary>
	/// The CursorChange args are also empty. The handler must read any cursor state it needs from
	/// the sender.
	/// </summary>
	public class _DCWGraph3DEvents_CursorChangeEvent
	{
	}
}
