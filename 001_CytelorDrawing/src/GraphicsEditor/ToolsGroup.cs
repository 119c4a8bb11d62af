/*
 * Groups a list of Tool members so the editor can treat them as one Tool. Drawing, hit testing,
 * moving, resizing and property changes are all passed on to each member. The group's own bounds
 * field is rebuilt from the members after most changes. Add and Remove raise ToolsAdded or
 * ToolsRemoved and then ask for a redraw, while moves and resizes raise ToolsChanged. The "common"
 * getters return a value only when every member agrees, and null when members differ.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cytelor.Drawing.Format;
using System.Reflection;


namespace Cytelor.Drawing.GraphicsEditor
{
    public class ToolsGroup : Tool, IToolsContainer
    {
        /// <summary>
        /// Starts with an empty member list and empty bounds; the other constructors fill the list
        /// through the Tools setter, which also computes the bounds.
        /// </summary>
        public ToolsGroup()
            : base()
        {
            this.bounds = Rectangle.Empty;
        }

        public ToolsGroup(Tool tool)
            : this()
        {
            Tools = new List<Tool>(new Tool[] { tool });
        }

        public ToolsGroup(IEnumerable<Tool> tools)
            : this()
        {
            Tools = new List<Tool>(tools);
        }

        /// <summary>
        /// Returns the smallest canvas index among the members. For members at canvas indexes 7 and
        /// 3 this gives 3. An empty group gives -1.
        /// </summary>
        public int GetLowerToolIndex(Canvas canvas)
        {
            // A non-empty group starts at int.MaxValue so the first member's index always replaces
            // it.
            int lower = tools.Count == 0 ? -1 : int.MaxValue;
            int index;
            foreach (Tool tool in tools)
            {
                index = canvas.GetToolIndex(tool);
                if (index < lower)
                    lower = index;
            }
            return lower;
        }

        /// <summary>
        /// The property is looked up on ToolType, not on each member's runtime type, so every
        /// member must be a ToolType for PropertyInfo.SetValue to accept it.
        /// </summary>
        public void SetCommonPropertyValue<ToolType>(string name, object value)
        {
            PropertyInfo prop = typeof(ToolType).GetProperty(name);
            foreach (Tool tool in tools)
                prop.SetValue(tool, value, null);
        }

        /// <summary>
        /// Compares every member's value with the first member's value using Equals. Values 5, 5, 5
        /// give 5, and 5, 5, 6 give null, so null means either an empty group or members that
        /// disagree.
        /// </summary>
        public object GetCommonPropertyValue<ToolType>(string name)
        {
            PropertyInfo prop = typeof(ToolType).GetProperty(name);
            if (tools.Count == 0) return null;
            if (tools.Count == 1) return prop.GetValue(tools[0], null);
            bool value = true;
            object result = prop.GetValue(tools[0], null);
            for (int i = 1; i < tools.Count; i++)
            {
                value = prop.GetValue(tools[i], null).Equals(result);
                if (!value) return null;
            }
            return result;
        }


        /// <summary>
        /// Reads the shared title or null when titles differ. Writing sets the title on every
        /// member.
        /// </summary>
        public override string Title
        {
            get
            {
                return GetCommonTitle();
            }
            set
            {
                SetCommonTitle(value);
            }
        }

        public override bool Visible
        {
            // Mixed visibility comes back as null and is reported as visible. So one hidden and
            // one shown member make the group visible, and only an all-hidden group reads false.
            get
            {
                bool? visible = GetCommonVisible();
                return visible == null || (bool)visible;
            }
            set
            {
                SetCommonVisible(value);
            }
        }

        public override ToolAppearance Appearance
        {
            get
            {
                return GetCommonAppearance();
            }
            set
            {
                SetCommonAppearance(value);
            }
        }

        /// <summary>
        /// Sets the same appearance object on every member, then requests one redraw after the loop
        /// instead of one per member.
        /// </summary>
        public void SetCommonAppearance(ToolAppearance app)
        {
            foreach (Tool tool in tools)
            {
                tool.Appearance = app;
            }
            OnRequestRedraw(EventArgs.Empty);
        }

        public void SetCommonTitle(string title)
        {
            foreach (Tool tool in tools)
            {
                tool.Title = title;
            }
            OnRequestRedraw(EventArgs.Empty);
        }

        public void SetCommonVisible(bool visible)
        {
            foreach (Tool tool in tools)
            {
                tool.Visible = visible;
            }
            OnRequestRedraw(EventArgs.Empty);
        }

        /// <summary>
        /// A null appearance on any member makes the result null, which also avoids calling Equals
        /// on null.
        /// </summary>
        public ToolAppearance GetCommonAppearance()
        {
            if (tools.Count == 0) return null;
            if (tools.Count == 1) return tools[0].Appearance;
            bool value = true;
            ToolAppearance result = tools[0].Appearance;
            if (result == null) return null;
            for (int i = 1; i < tools.Count; i++)
            {
                if (tools[i].Appearance == null) return null;
                value = tools[i].Appearance.Equals(result);
                if (!value) return null;
            }
            return result;
        }

        /// <summary>
        /// With members true, true, false the loop stops at the third member and returns null.
        /// </summary>
        public bool? GetCommonVisible()
        {
            if (tools.Count == 0) return null;
            if (tools.Count == 1) return tools[0].Visible;
            bool value = true;
            bool? result = tools[0].Visible;
            for (int i = 1; i < tools.Count; i++)
            {
                value = tools[i].Visible.Equals(result);
                if (!value) return null;
            }
            return result;
        }

        /// <summary>
        /// Titles are compared with string.Equals, which is case-sensitive, so "Box" and "box"
        /// count as different and give null.
        /// </summary>
        public string GetCommonTitle()
        {
            if (tools.Count == 0) return null;
            if (tools.Count == 1) return tools[0].Title;
            bool value = true;
            string result = tools[0].Title;
            for (int i = 1; i < tools.Count; i++)
            {
                value = tools[i].Title.Equals(result);
                if (!value) return null;
            }
            return result;
        }


        /// <summary>
        /// Renders the group's own state through the base class first, then every member.
        /// </summary>
        public override void Render()
        {
            base.Render();
            foreach (Tool tool in tools)
                tool.Render();
        }

        /// <summary>
        /// Members not yet rendered are rendered just before drawing. They are drawn in list order,
        /// so later members are painted over earlier ones. The rough and colored variants below
        /// follow the same pattern.
        /// </summary>
        public override void DrawTool(Graphics g)
        {
            foreach (Tool tool in tools)
            {
                if (!tool.Rendered) tool.Render();
                tool.DrawTool(g);
            }
        }

        public override void DrawToolRough(Graphics g)
        {
            foreach (Tool tool in tools)
            {
                if (!tool.Rendered) tool.Render();
                tool.DrawToolRough(g);
            }
        }

        public override void DrawToolColored(Graphics g, Brush brush)
        {
            foreach (Tool tool in tools)
            {
                if (!tool.Rendered) tool.Render();
                tool.DrawToolColored(g, brush);
            }
        }

        /// <summary>
        /// Tests against each member's bounding rectangle, not its exact shape, so a point in an
        /// empty corner of a member's bounds still counts as a hit.
        /// </summary>
        public override bool ContainsPoint(PointF p)
        {
            foreach (Tool tool in tools)
                if (tool.Bounds.Contains(p)) return true;
            return false;
        }

        /// <summary>
        /// True only when the whole rectangle fits inside the bounds of a single member. A
        /// rectangle spanning two members gives false.
        /// </summary>
        public override bool ContainsRectangle(RectangleF r)
        {
            foreach (Tool tool in tools)
                if (tool.Bounds.Contains(r)) return true;
            return false;
        }

        /// <summary>
        /// Joins the members' points in list order.
        /// </summary>
        public override PointF[] GetPoints()
        {
            List<PointF> points = new List<PointF>();
            foreach (Tool tool in tools)
                points.AddRange(tool.GetPoints());
            return points.ToArray();
        }

        /// <summary>
        /// An empty group returns null. Members whose region is null are skipped.
        /// </summary>
        public override Region GetRedrawBounds(float scale)
        {
            if (tools.Count == 0) return null;
            Region reg = new Region();
            Region r;
            foreach (Tool tool in tools)
            {
                r = tool.GetRedrawBounds(scale);
                if (r != null) reg.Union(r);
            }
            return reg;
        }

        /// <summary>
        /// Builds a region from the members' redraw regions and reduces it to its bounding
        /// rectangle. A throwaway 1x1 bitmap supplies the Graphics that Region.GetBounds needs.
        /// That rectangle is then passed to Canvas.GetFullBounds with the scale.
        /// </summary>
        public override Region GetSelectionRedrawBounds(float scale)
        {
            if (tools.Count == 0) return null;
            Region reg = new Region();
            Region r;
            foreach (Tool tool in tools)
            {
                r = tool.GetRedrawBounds(scale);
                if (r != null) reg.Union(r);
            }
            using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bmp))
                    reg = new Region(Canvas.GetFullBounds(reg.GetBounds(g), scale));
            return reg;
        }

        /// <summary>
        /// Each member is moved by the change in group position and resized by the change in group
        /// size, as added amounts and not in proportion. With group bounds (10,10,100,50) and rect
        /// (20,10,120,50), a member at (30,20,40,10) becomes (40,20,60,10). The old bounds must
        /// still be in place during the loop and for the returned ratio, so Bounds is reset only
        /// afterwards.
        /// </summary>
        public override float FitTo(RectangleF rect)
        {
            foreach (Tool tool in tools)
                tool.FitTo(new RectangleF(
                    tool.Bounds.X + (rect.X - bounds.X),
                    tool.Bounds.Y + (rect.Y - bounds.Y),
                    tool.Bounds.Width + (rect.Width - bounds.Width),
                    tool.Bounds.Height + (rect.Height - bounds.Height)));
            // Ratio of the new width plus height to the old: (120+50)/(100+50) is about 1.13 in
            // the example. Old bounds with zero width and height give Infinity or NaN, because
            // float division does not throw.
            float sc = (rect.Width + rect.Height) / (bounds.Width + bounds.Height);
            Bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsChanged(new ToolEventArgs(EnumerateTools()));
            return sc;
        }

        /// <summary>
        /// Same additive rule as FitTo, applied to size only. Bounds are rebuilt after all members
        /// are scaled.
        /// </summary>
        public override void SimpleScaleTo(float sizeX, float sizeY)
        {
            foreach (Tool tool in tools)
                tool.ScaleTo(
                tool.Bounds.Width + (sizeX - bounds.Width),
                tool.Bounds.Height + (sizeY - bounds.Height));
            bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsChanged(new ToolEventArgs(EnumerateTools()));
        }

        /// <summary>
        /// Shifts every member by the distance from the old group position to the new one. Moving
        /// the group from (10,10) to (15,30) moves a member at (40,20) to (45,40).
        /// </summary>
        public override void SimpleMove(float locationX, float locationY)
        {
            foreach (Tool tool in tools)
                tool.Move(
                tool.Bounds.X + (locationX - bounds.X),
                tool.Bounds.Y + (locationY - bounds.Y));
            bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsChanged(new ToolEventArgs(EnumerateTools()));
        }

        /// <summary>
        /// Built from EnumerateTools(), which skips locked members. Most other methods here use the
        /// full list, including locked members.
        /// </summary>
        public void UpdateBounds()
        {
            bounds = ShapesHelper.GetToolsCommonBounds(EnumerateTools());
        }

        public override ToolRepresentative CreateRepresentative()
        {
            return new ToolsGroupRepresentative(this);
        }


        /// <summary>
        /// Replaces the member list and recomputes bounds without raising ToolsAdded or a redraw.
        /// </summary>
        protected List<Tool> Tools
        {
            set
            {
                tools = value;
                bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            }
        }

        /// <summary>
        /// The tool is placed and sized before it joins the list, so the bounds and the ToolsAdded
        /// event both see its final geometry.
        /// </summary>
        public void Add(Tool t, PointF location, SizeF size)
        {
            t.Move(location);
            t.ScaleTo(size);
            tools.Add(t);
            bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsAdded(new ToolEventArgs(t));
            OnRequestRedraw(EventArgs.Empty);
        }

        public void Add(Tool t)
        {
            tools.Add(t);
            bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsAdded(new ToolEventArgs(t));
            OnRequestRedraw(EventArgs.Empty);
        }

        /// <summary>
        /// Members already present are not added a second time. The event still carries every tool
        /// passed in, including those that were skipped.
        /// </summary>
        public void Add(IEnumerable<Tool> ts)
        {
            foreach (Tool t in ts)
                if (!tools.Contains(t))
                    tools.Add(t);
            bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsAdded(new ToolEventArgs(new List<Tool>(ts).ToArray()));
            OnRequestRedraw(EventArgs.Empty);
        }

        public void Remove(Tool t)
        {
            tools.Remove(t);
            bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsRemoved(new ToolEventArgs(t));
            OnRequestRedraw(EventArgs.Empty);
        }

        /// <summary>
        /// Tools that are not members are ignored. The event still lists every tool passed in.
        /// </summary>
        public void Remove(IEnumerable<Tool> ts)
        {
            foreach (Tool t in ts)
                if (tools.Contains(t))
                    tools.Remove(t);
            bounds = ShapesHelper.GetToolsCommonBounds(tools.ToArray());
            OnToolsRemoved(new ToolEventArgs(new List<Tool>(ts).ToArray()));
            OnRequestRedraw(EventArgs.Empty);
        }

        /// <summary>
        /// The three events keep their handlers in private delegate fields behind custom add and
        /// remove accessors. Each On method raises its event only when at least one handler is
        /// attached.
        /// </summary>
        private EventHandler<ToolEventArgs> _ToolsAdded;

        public event EventHandler<ToolEventArgs> ToolsAdded
        {
            add { _ToolsAdded += value; }
            remove { _ToolsAdded -= value; }
        }
        protected virtual void OnToolsAdded(ToolEventArgs e)
        {
            if (_ToolsAdded != null)
                _ToolsAdded(this, e);
        }

        private EventHandler<ToolEventArgs> _ToolsRemoved;

        public event EventHandler<ToolEventArgs> ToolsRemoved
        {
            add { _ToolsRemoved += value; }
            remove { _ToolsRemoved -= value; }
        }
        protected virtual void OnToolsRemoved(ToolEventArgs e)
        {
            if (_ToolsRemoved != null)
                _ToolsRemoved(this, e);
        }

        private EventHandler<ToolEventArgs> _ToolsChanged;

        public event EventHandler<ToolEventArgs> ToolsChanged
        {
            add { _ToolsChanged += value; }
            remove { _ToolsChanged -= value; }
        }
        protected virtual void OnToolsChanged(ToolEventArgs e)
        {
            if (_ToolsChanged != null)
                _ToolsChanged(this, e);
        }

        /// <summary>
        /// Searches from the last member to the first, so the member drawn on top wins where bounds
        /// overlap.
        /// </summary>
        public Tool GetTool(float x, float y)
        {
            for (int i = tools.Count - 1; i >= 0; i--)
            {
                if (tools[i].Bounds.Contains(x, y))
                    return tools[i];
            }
            return null;
        }

        /// <summary>
        /// Same search, but each member's bounds are first enlarged by border through
        /// ShapesHelper.EnlargeRectangle.
        /// </summary>
        public Tool GetTool(float x, float y, float border)
        {
            for (int i = tools.Count - 1; i >= 0; i--)
            {
                if (ShapesHelper.EnlargeRectangle(tools[i].Bounds, border).Contains(x, y))
                    return tools[i];
            }
            return null;
        }

        public Tool GetTool(PointF location, float border)
        {
            return GetTool(location.X, location.Y, border);
        }

        public Tool GetTool(PointF location)
        {
            return GetTool(location.X, location.Y);
        }
        public bool Contains(Tool t)
        {
            return tools.Contains(t);
        }
        public int GetToolIndex(Tool t)
        {
            return tools.IndexOf(t);
        }
        public Tool this[int index]
        {
            get
            {
                return tools[index];
            }
        }

        /// <summary>
        /// Locked members are left out unless includingLocked is true. The iterator is lazy, so
        /// changing the member list while it is being enumerated makes List&lt;T&gt; throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<Tool> EnumerateTools()
        {
            return EnumerateTools(false);
        }
        public IEnumerable<Tool> EnumerateTools(bool includingLocked)
        {
            if (includingLocked)
                foreach (Tool t in tools)
                    yield return t;
            else
                foreach (Tool t in tools)
                    if (!t.Locked)
                        yield return t;
        }

        public IEnumerable<T> EnumerateTools<T>() where T : Tool
        {
            return EnumerateTools<T>(false);
        }

        public IEnumerable<T> EnumerateTools<T, exclutingT>()
            where T : Tool
            where exclutingT : Tool
        {
            return EnumerateTools<T, exclutingT>(false);
        }

        /// <summary>
        /// IsAssignableFrom matches T and any type derived from it.
        /// </summary>
        public IEnumerable<T> EnumerateTools<T>(bool includingLocked)
            where T : Tool
        {
            Type t = typeof(T);
            foreach (Tool s in tools)
                if (t.IsAssignableFrom(s.GetType()) && (includingLocked || !s.Locked))
                    yield return (T)s;
        }

        /// <summary>
        /// Keeps members that are T but not exclutingT. With T as Tool and exclutingT as
        /// ToolsGroup, every member that is not itself a group is returned.
        /// </summary>
        public IEnumerable<T> EnumerateTools<T, exclutingT>(bool includingLocked)
            where T : Tool
            where exclutingT : Tool
        {
            Type t = typeof(T);
            Type e = typeof(exclutingT);
            foreach (Tool s in tools)
                if (t.IsAssignableFrom(s.GetType()) &&
                    !e.IsAssignableFrom(s.GetType()) &&
                    (includingLocked || !s.Locked))
                    yield return (T)s;
        }


        /// <summary>
        /// Each GetTools overload copies the matching members into a new array, so later changes to
        /// the group do not alter the array.
        /// </summary>
        public Tool[] GetTools()
        {
            return new List<Tool>(EnumerateTools()).ToArray();
        }
        public Tool[] GetTools(bool includingLocked)
        {
            return new List<Tool>(EnumerateTools(includingLocked)).ToArray();
        }
        public T[] GetTools<T>()
            where T : Tool
        {
            return new List<T>(EnumerateTools<T>()).ToArray();
        }
        public T[] GetTools<T, exclutingT>()
            where T : Tool
            where exclutingT : Tool
        {
            return new List<T>(EnumerateTools<T, exclutingT>()).ToArray();
        }

        public T[] GetTools<T>(bool includingLocked)
            where T : Tool
        {
            return new List<T>(EnumerateTools<T>(includingLocked)).ToArray();
        }

        public T[] GetTools<T, exclutingT>(bool includingLocked)
            where T : Tool
            where exclutingT : Tool
        {
            return new List<T>(EnumerateTools<T, exclutingT>(includingLocked)).ToArray();
        }

        /// <summary>
        /// Replaces the list directly, but does not recompute bounds or raise ToolsAdded or
        /// ToolsRemoved. It only requests a redraw.
        /// </summary>
        public void SetTools(IEnumerable<Tool> ts)
        {
            tools = new List<Tool>(ts);
            OnRequestRedraw(EventArgs.Empty);
        }

        public int ToolsCount
        {
            get
            {
                return tools.Count;
            }
        }

        public bool HasTools
        {
            get
            {
                return tools.Count > 0;
            }
        }

        /// <summary>
        /// True if any member is a T or derives from it. An empty group gives false.
        /// </summary>
        public bool Contains<T>()
            where T : Tool
        {
            Type t = typeof(T);
            foreach (Tool tool in tools)
                if (t.IsAssignableFrom(tool.GetType()))
                    return true;
            return false;
        }

        public bool Contains<T, exclutingT>()
            where T : Tool
            where exclutingT : Tool
        {
            Type t = typeof(T);
            Type e = typeof(exclutingT);
            foreach (Tool tool in tools)
                if (t.IsAssignableFrom(tool.GetType()) &&
                    !e.IsAssignableFrom(tool.GetType()))
                    return true;
            return false;
        }

        /// <summary>
        /// Members are cloned one by one, so the copy neither shares members nor the list with this
        /// group. Other state comes from MemberwiseClone; each member clone has its own appearance.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone also copies the private event delegate fields, so handlers attached
            // to this group are also attached to the clone.
            ToolsGroup tg = (ToolsGroup)MemberwiseClone();
            Tool[] nt = new Tool[ToolsCount];
            for (int i = 0; i < ToolsCount; i++)
                nt[i] = (Tool)tools[i].Clone();
            tg.tools = new List<Tool>(nt);
            return tg;
        }

        /// <summary>
        /// Disposes every non-null member before the group's own base cleanup.
        /// </summary>
        public override void Dispose()
        {
            foreach (Tool t in tools)
                if (t != null) t.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Members in drawing order: index 0 is drawn first and ends up underneath the others.
        /// </summary>
        private List<Tool> tools = new List<Tool>();
    }
}
