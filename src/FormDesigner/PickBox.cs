/*
 * Puts eight black label handles around the selected control on its parent, and moves or resizes
 * that control by the mouse offset since the press, snapping edges to a grid anchored at
 * LeftUpper. WireControl hooks the mouse events of an element's host control and of its direct
 * children, so a press anywhere on the element selects the host and starts a drag. A press on a
 * handle starts a resize of the current ActiveControl. StartDrag records the start position and
 * bounds, and Move and Resize always compute from that snapshot rather than adding up small steps.
 */
namespace VisualTemplateEditor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	
	/// <summary>
	/// Selects the designer's elements: a click on a wired control makes it the active control and
	/// shows grab handles around it; dragging moves it, dragging a handle resizes it, both on the grid.
	/// </summary>
	public class PickBox
	{
		const int HandleSize = 7;
		// the edges that each handle moves: left, top, right, bottom (NW, N, NE, E, SE, S, SW, W)
		static readonly int[,] edges = { {1,1,0,0}, {0,1,0,0}, {0,1,1,0}, {0,0,1,0}, {0,0,1,1}, {0,0,0,1}, {1,0,0,1}, {1,0,0,0} };
		/// <summary>
		/// Indexed the same as edges, so each handle's cursor shows the directions it resizes.
		/// </summary>
		static readonly Cursor[] cursors = { Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE, Cursors.SizeNWSE, Cursors.SizeNS, Cursors.SizeNESW, Cursors.SizeWE };
		
		Label[] handles = new Label[8];
		Point dragStart;
		Rectangle startBounds;
		bool dragging;
		
		public Size GridSize { get; set; }
		public Point LeftUpper { get; set; }
		public Control ActiveControl { get; private set; }
		public event EventHandler OnSelect;
		
		public PickBox()
		{
			// A 1 by 1 grid makes Snap a no-op, so a new instance moves and resizes by single
			// pixels until the grid is set.
			GridSize = new Size(1, 1);
			for (int i = 0; i < handles.Length; i++) {
				// Copies the loop index so each lambda captures its own handle number; the for
				// variable itself is shared by all iterations.
				int edge = i;
				handles[i] = new Label { Size = new Size(HandleSize, HandleSize), BackColor = Color.Black, Cursor = cursors[i], Visible = false };
				handles[i].MouseDown += (s, e) => StartDrag();
				handles[i].MouseMove += (s, e) => { if (dragging) Resize(edge); };
				handles[i].MouseUp += (s, e) => dragging = false;
			}
		}
		
		public void WireControl(TemplateUIElement element)
		{
			Control host = element.HostControl;
			Wire(host, host);
			// Only direct children are wired; a press on a child still selects and moves the host,
			// not the child.
			foreach (Control child in host.Controls) Wire(child, host);
		}
		
		void Wire(Control control, Control host)
		{
			control.MouseDown += (s, e) => { Select(host); StartDrag(); };
			// Every wired control shares this flag, so the check keeps a drag from moving a
			// control other than the selected host.
			control.MouseMove += (s, e) => { if (dragging && ActiveControl == host) Move(); };
			control.MouseUp += (s, e) => dragging = false;
		}
		
		void Select(Control control)
		{
			ActiveControl = control;
			ShowHandles();
			if (OnSelect != null) OnSelect(control, EventArgs.Empty);
		}
		
		public void Remove()
		{
			foreach (Label handle in handles) {
				handle.Visible = false;
				if (handle.Parent != null) handle.Parent.Controls.Remove(handle);
			}
			ActiveControl = null;
			dragging = false;
		}
		
		void StartDrag()
		{
			// Screen coordinates, so the offset is the same whichever control received the mouse
			// events.
			dragStart = Control.MousePosition;
			startBounds = ActiveControl.Bounds;
			dragging = true;
		}
		
		/// <summary>
		/// Rounds to the nearest grid line counted from origin, e.g. value 23, origin 10, grid 8:
		/// (13/8 = 1.625) rounds to 2, giving 26; an exact half such as 14 rounds to even, giving
		/// 10.
		/// </summary>
		int Snap(int value, int origin, int grid)
		{
			return origin + (int)Math.Round((value - origin) / (double)grid) * grid;
		}
		
		void Move()
		{
			Point delta = new Point(Control.MousePosition.X - dragStart.X, Control.MousePosition.Y - dragStart.Y);
			ActiveControl.Location = new Point(Snap(startBounds.Left + delta.X, LeftUpper.X, GridSize.Width), Snap(startBounds.Top + delta.Y, LeftUpper.Y, GridSize.Height));
			ShowHandles();
		}
		
		void Resize(int handle)
		{
			int dx = Control.MousePosition.X - dragStart.X, dy = Control.MousePosition.Y - dragStart.Y;
			int left = edges[handle, 0] == 1 ? Snap(startBounds.Left + dx, LeftUpper.X, GridSize.Width) : startBounds.Left;
			int top = edges[handle, 1] == 1 ? Snap(startBounds.Top + dy, LeftUpper.Y, GridSize.Height) : startBounds.Top;
			int right = edges[handle, 2] == 1 ? Snap(startBounds.Right + dx, LeftUpper.X, GridSize.Width) : startBounds.Right;
			int bottom = edges[handle, 3] == 1 ? Snap(startBounds.Bottom + dy, LeftUpper.Y, GridSize.Height) : startBounds.Bottom;
			// Keeps a horizontally resized control at least one grid step wide by pushing back the
			// edge being dragged, e.g. grid 8, right fixed at 100 and left snapped to 104 gives
			// left 92.
			if (right - left < GridSize.Width && edges[handle, 0] + edges[handle, 2] > 0) { if (edges[handle, 0] == 1) left = right - GridSize.Width; else right = left + GridSize.Width; }
			if (bottom - top < GridSize.Height && edges[handle, 1] + edges[handle, 3] > 0) { if (edges[handle, 1] == 1) top = bottom - GridSize.Height; else bottom = top + GridSize.Height; }
			ActiveControl.Bounds = Rectangle.FromLTRB(left, top, right, bottom);
			ShowHandles();
		}
		
		void ShowHandles()
		{
			Rectangle r = ActiveControl.Bounds;
			// Corner handles sit just outside the bounds, and side handles are centred on their
			// edge.
			int[] xs = { r.Left - HandleSize, r.Left + (r.Width - HandleSize) / 2, r.Right };
			int[] ys = { r.Top - HandleSize, r.Top + (r.Height - HandleSize) / 2, r.Bottom };
			int[,] cells = { {0,0}, {1,0}, {2,0}, {2,1}, {2,2}, {1,2}, {0,2}, {0,1} };
			for (int i = 0; i < handles.Length; i++) {
				// Handles must share the control's parent to use its coordinates; selecting a
				// control in another container moves them there.
				if (handles[i].Parent != ActiveControl.Parent) ActiveControl.Parent.Controls.Add(handles[i]);
				handles[i].Location = new Point(xs[cells[i, 0]], ys[cells[i, 1]]);
				handles[i].Visible = true;
				// Keeps the handles above the control and its siblings so they can be clicked.
				handles[i].BringToFront();
			}
		}
	}
}
