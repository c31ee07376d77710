/*
 * Lets the user edit a piecewise-linear curve on the diagram control by moving, inserting and
 * removing control points held in normalized 0..1 coordinates. The host control passes its mouse
 * events to the handlers here, which update hover, drag and insert indices according to the
 * current EditMode. Every change invalidates the host, so PaintDiagram redraws the segments, the
 * points and the real values of the hovered point. The first and last points are always kept: they
 * can't be removed, and dragging changes only their Y. PaintValue marks a real input value on the
 * curve by linear interpolation between the two neighbouring points, and edits are reported to the
 * host through FireCurveChanged.
 */
using GraphControls.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GraphControls.Model
{
    public class CustomCurveControlMode : AbstractCurveControlMode
    {
        #region Private Fields

        /// <summary>
        /// Hit radius compared against getDistanceToPointF: a point can become the hover candidate
        /// only when the mouse is closer than this.
        /// </summary>
        private const float SNAPDISTANCE = 0.05f;
        // the minimum distance points can be apart from each other
        private const float MINXDISTANCE = 0.005f;

        private readonly Pen penBlack = new Pen(Brushes.Black);
        /// <summary>
        /// Index of the segment start that contains the pending insert point, or -1 when the mouse
        /// is over no segment; the new point is inserted at addPointIndex + 1.
        /// </summary>
        private int addPointIndex = -1;
        /// <summary>
        /// Pending insert position with Y already flipped (1 minus the normalized mouse Y), the
        /// same convention as the stored points.
        /// </summary>
        private PointF addPoint;
        /// <summary>
        /// Points ordered by ascending X; index 0 and the last index are the end points. Drags and
        /// inserts keep this order, and both the insert search and PaintValue's section search rely
        /// on it.
        /// </summary>
        private List<PointF> controlPoints;
        /// <summary>
        /// Index of the point being dragged in MoveMode, -1 when none; taken from hoverPointIndex
        /// on MouseDown and cleared on MouseUp.
        /// </summary>
        private int draggingPointIndex = -1;
        private EditMode mode;
        /// <summary>
        /// Index of the point nearest the mouse within SNAPDISTANCE, -1 when none; in RemoveMode it
        /// never names an end point.
        /// </summary>
        private int hoverPointIndex = -1;
        private SettingsCurve curveSettings;
        private Pen penRed = new Pen(Brushes.Red);

        #endregion Private Fields

        #region Public Constructors

        public CustomCurveControlMode(GenericCurveDiagramControl mainControl)
            : base(mainControl)
        {
            // A fresh curve is the identity line from (0,0) to (1,1).
            controlPoints = new List<PointF>();
            controlPoints.Add(new PointF(0, 0));
            controlPoints.Add(new PointF(1, 1));
            addPoint = new PointF();
        }

        #endregion Public Constructors

        #region Public Properties

        public EditMode EditMode
        {
            get { return mode; }
            set
            {
                mode = value;
                // Every mode other than MoveMode starts with no drag and no hover, so an index
                // left over from the previous mode can't be dragged or removed.
                if (mode != EditMode.MoveMode)
                {
                    draggingPointIndex = -1;
                    hoverPointIndex = -1;
                }
                mainControl.Invalidate();
            }
        }

        public List<PointF> ControlPoints
        {
            get { return controlPoints; }
            set
            {
                // The list reference is stored as given, so later edits here change the caller's
                // list as well.
                this.controlPoints = value;

                // An empty list is refilled with the identity end points, giving the editor two
                // points to work with.
                if (controlPoints.Count == 0)
                {
                    controlPoints.Add(new PointF(0, 0));
                    controlPoints.Add(new PointF(1, 1));
                }

                mainControl.Invalidate();
            }
        }

        /// <summary>
        /// Format string for the hover labels; null or empty falls back to "G3" in drawHoverPoint.
        /// </summary>
        public string NumberFormat { get; set; }

        #endregion Public Properties

        #region Public Methods

        public void Clear()
        {
            // Removes interior points one at a time from index 1 until only the first and last
            // points remain, leaving a straight line between them.
            while (controlPoints.Count > 2)
            {
                controlPoints.RemoveAt(1);
                mainControl.Invalidate();
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Stores the point closest to the mouse among those within SNAPDISTANCE as hoverPointIndex
        /// and invalidates only when that index changes. In MoveMode all points qualify; in
        /// RemoveMode the loop skips index 0 and the last index, so end points can't be picked for
        /// removal. Other modes leave the hover unchanged.
        /// </summary>
        private void checkSelection(Point mousePoint)
        {
            if (mode == EditMode.MoveMode)
            {
                // Starts above any real distance so the first point inside the snap radius wins;
                // because the comparison is strict, ties keep the lower index.
                float selectionDistance = 9999f;
                int selectedIndex = -1;
                for (int i = 0; i < controlPoints.Count; i++)
                {
                    float distance = getDistanceToPointF(mousePoint, controlPoints[i]);
                    if (distance < SNAPDISTANCE)
                    {
                        if (distance < selectionDistance)
                        {
                            selectedIndex = i;
                            selectionDistance = distance;
                        }
                    }
                }
                if (selectedIndex != hoverPointIndex)
                {
                    hoverPointIndex = selectedIndex;
                    mainControl.Invalidate();
                }
            }
            else if (mode == EditMode.RemoveMode)
            {
                float selectionDistance = 9999f;
                int selectedIndex = -1;
                for (int i = 1; i < controlPoints.Count - 1; i++)
                {
                    float distance = getDistanceToPointF(mousePoint, controlPoints[i]);
                    if (distance < SNAPDISTANCE)
                    {
                        if (distance < selectionDistance)
                        {
                            selectedIndex = i;
                            selectionDistance = distance;
                        }
                    }
                }
                if (selectedIndex != hoverPointIndex)
                {
                    hoverPointIndex = selectedIndex;
                    mainControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// Clears the hover when the pointer leaves, unless a drag is running, and hides the
        /// pending insert point in AddMode. The return value is always false.
        /// </summary>
        public override bool MouseLeave(object sender, EventArgs e)
        {
            bool refresh = false;
            if (mode == EditMode.MoveMode)
            {
                if (draggingPointIndex == -1)
                {
                    hoverPointIndex = -1;
                    mainControl.Invalidate();
                    return refresh;
                }
            }
            else if (mode == EditMode.AddMode)
            {
                addPointIndex = -1;
                mainControl.Invalidate();
            }
            return refresh;
        }

        /// <summary>
        /// Drives hover, dragging and the insert preview. It returns true only while a point is
        /// being dragged.
        /// </summary>
        public override bool MouseMove(object sender, MouseEventArgs e)
        {
            bool refresh = false;

            if (mode == EditMode.MoveMode)
            {
                if (draggingPointIndex == -1)
                {
                    checkSelection(new Point(e.X, e.Y));
                }
                else
                {
                    //Move selection
                    PointF mousePos = transformToNormalized(new Point(e.X, e.Y));

                    // Interior points may move in X but must stay at least MINXDISTANCE from both
                    // neighbours, which keeps X strictly ascending. Example: neighbours at 0.2 and
                    // 0.5 give bounds 0.205 and 0.495, so a mouse X of 0.6 clamps to 0.495.
                    if (draggingPointIndex > 0 && draggingPointIndex < controlPoints.Count - 1)
                    {
                        float lowerbound = 0f;
                        float upperbound = 1f;
                        // Get x boundaries
                        if (draggingPointIndex > 0)
                        {
                            lowerbound = controlPoints[draggingPointIndex - 1].X + MINXDISTANCE;
                        }
                        if (draggingPointIndex < controlPoints.Count - 1)
                        {
                            upperbound = controlPoints[draggingPointIndex + 1].X - MINXDISTANCE;
                        }
                        // Get new x
                        float new_x = mousePos.X < lowerbound ? lowerbound : mousePos.X > upperbound ? upperbound : mousePos.X;

                        // skip the 1f-mousePos.X, since we want to change the mouse direction (going up means activating the parameter)
                        controlPoints[draggingPointIndex] = new PointF(new_x, 1f - mousePos.Y);
                    }
                    else
                    {
                        // Don't allow to change x of first and last point
                        controlPoints[draggingPointIndex] = new PointF(controlPoints[draggingPointIndex].X, 1f - mousePos.Y);
                    }
                    mainControl.Invalidate();

                    // Only the drag case reports true.
                    refresh = true;
                }
            }
            else if (mode == EditMode.AddMode)
            {
                //Insert
                int addSelection = -1;
                PointF mousePos = transformToNormalized(new Point(e.X, e.Y));
                // Y is flipped so that larger stored values lie higher on screen, matching the
                // stored points.
                addPoint = new PointF(mousePos.X, 1f - mousePos.Y);
                // Looks for the segment whose X range strictly contains the mouse X; with
                // ascending X at most one matches. A mouse X exactly on an existing point leaves
                // -1, so no insert is offered there. Example: points at X 0, 0.4 and 1 with mouse
                // X 0.7 select segment 1, so the new point would go in at index 2.
                for (int i = 0; i < controlPoints.Count - 1; i++)
                {
                    if (addPoint.X > controlPoints[i].X)
                    {
                        if (addPoint.X < controlPoints[i + 1].X)
                        {
                            addSelection = i;
                        }
                    }
                }
                addPointIndex = addSelection;
            }
            else
            {
                checkSelection(new Point(e.X, e.Y));
            }

            // Repaints on every move so the hover ring and the preview follow the pointer.
            mainControl.Invalidate();
            return refresh;
        }

        /// <summary>
        /// Ends a drag and reports the curve only if a point was actually dragged. It then
        /// recomputes the hover at the release position so the highlight matches where the pointer
        /// is now.
        /// </summary>
        public override bool MouseUp(object sender, MouseEventArgs e)
        {
            bool refresh = false;

            if (mode == EditMode.MoveMode)
            {
                // The dragged point has reached its place: report it.
                if (draggingPointIndex != -1)
                {
                    mainControl.FireCurveChanged();
                }
                draggingPointIndex = -1;
                checkSelection(new Point(e.X, e.Y));
            }
            return refresh;
        }

        /// <summary>
        /// Depending on the mode, starts a drag on the hovered point, inserts the previewed point,
        /// or removes the hovered interior point. FireCurveChanged runs after every press,
        /// including presses that changed nothing.
        /// </summary>
        public override bool MouseDown(object sender, MouseEventArgs e)
        {
            bool refresh = false;

            if (mode == EditMode.MoveMode)
            {
                if (hoverPointIndex != -1)
                {
                    draggingPointIndex = hoverPointIndex;
                }
            }
            else if (mode == EditMode.AddMode)
            {
                if (addPointIndex != -1)
                {
                    // addPoint.X lies strictly between the segment's two X values, so inserting
                    // right after the segment start keeps X ascending.
                    controlPoints.Insert(addPointIndex + 1, new PointF(addPoint.X, addPoint.Y));
                    // The point is placed; the next one needs a new mouse position.
                    addPointIndex = -1;
                    refresh = true;
                }
            }
            else if (mode == EditMode.RemoveMode)
            {
                if (hoverPointIndex != -1)
                {
                    // In RemoveMode hoverPointIndex never names an end point, so the first and
                    // last points are always kept.
                    controlPoints.RemoveAt(hoverPointIndex);
                    // Indices after the removed point shift down by one, so the hover is
                    // recomputed instead of kept.
                    checkSelection(new Point(e.X, e.Y));
                    refresh = true;
                }
            }

            mainControl.Invalidate();
            mainControl.FireCurveChanged();
            return refresh;
        }

        /// <summary>
        /// Draws Control Points, as per currently set mode (add, remove, edit)
        /// <para>Default mode</para>
        /// </summary>
        /// <param name="g"></param>
        public override void PaintDiagram(Graphics g)
        {
            // MoveMode and RemoveMode draw the same picture: segments first, then points on top,
            // with the hovered point labelled.
            if (mode == EditMode.MoveMode || mode == EditMode.RemoveMode)
            {
                // Draw only the diagram lines
                for (int i = 0; i < controlPoints.Count - 1; i++)
                {
                    PointF p1 = controlPoints[i];
                    PointF p2 = controlPoints[i + 1];
                    Point p1Trans = transformFromNormalized(p1);
                    Point p2Trans = transformFromNormalized(p2);
                    g.DrawLine(penBlack, p1Trans, p2Trans);
                }
                for (int i = 0; i < controlPoints.Count; i++)
                {
                    //Draw points
                    translateToPoint(g, controlPoints[i]);
                    // An 11-pixel disk drawn around the origin set by translateToPoint;
                    // ResetTransform after each point clears that offset before the next one.
                    g.FillEllipse(Brushes.LightBlue, -5, -5, 11, 11);

                    if (i == hoverPointIndex)
                    {
                        drawHoverPoint(g, controlPoints[i], NumberFormat);
                    }

                    g.ResetTransform();
                }
            }
            else if (mode == EditMode.AddMode)
            {
                for (int i = 0; i < controlPoints.Count - 1; i++)
                {
                    PointF p1 = controlPoints[i];
                    PointF p2 = controlPoints[i + 1];
                    Point p1Trans = transformFromNormalized(p1);
                    Point p2Trans = transformFromNormalized(p2);
                    // The segment that would receive the new point is drawn as two lines through
                    // the preview point, showing the curve as it will look after the click.
                    if (i == addPointIndex)
                    {
                        Point p3Trans = transformFromNormalized(addPoint);
                        g.DrawLine(penBlack, p1Trans, p3Trans);
                        g.DrawLine(penBlack, p3Trans, p2Trans);
                    }
                    else
                    {
                        g.DrawLine(penBlack, p1Trans, p2Trans);
                    }
                }

                for (int i = 0; i < controlPoints.Count; i++)
                {
                    //Draw points
                    translateToPoint(g, controlPoints[i]);
                    g.FillEllipse(Brushes.LightBlue, -5, -5, 11, 11);

                    if (i == hoverPointIndex)
                    {
                        drawHoverPoint(g, controlPoints[i], NumberFormat);
                    }

                    g.ResetTransform();
                }

                // The preview point also gets the hover ring and its real values.
                if (addPointIndex != -1)
                {
                    translateToPoint(g, addPoint);
                    g.FillEllipse(Brushes.LightBlue, -5, -5, 11, 11);

                    drawHoverPoint(g, addPoint, NumberFormat);

                    g.ResetTransform();
                }
            }
        }

        /// <summary>
        /// Clamps the value to MinX..MaxX and maps it to 0..1. Y then comes from linear
        /// interpolation within the first segment containing that X. Example: with range 0..10,
        /// value 5 gives x 0.5; between points (0.4, 0.2) and (0.6, 0.6), alpha is 0.5 and y is
        /// 0.4.
        /// </summary>
        public override void PaintValue(Graphics g, double value)
        {
            //Calculate points
            float x;
            if (value <= mainControl.MinX)
            {
                x = 0;
            }
            else if (value >= mainControl.MaxX)
            {
                x = 1;
            }
            else
            {
                x = (float)((value - mainControl.MinX) / (mainControl.MaxX - mainControl.MinX));
            }

            // Used when no segment matches: a flat line at Y 0.
            PointF start = new PointF(0, 0), end = new PointF(1, 0);
            //Get section
            for (int i = 0; i < controlPoints.Count - 1; i++)
            {
                // The bounds are inclusive, so an x exactly on a point matches the first segment
                // that ends there.
                if (controlPoints[i].X <= x)
                {
                    if (controlPoints[i + 1].X >= x)
                    {
                        start = controlPoints[i];
                        end = controlPoints[i + 1];
                        break;
                    }
                }
            }

            //Calculate y value
            float alpha = (x - start.X) / (end.X - start.X);
            float y = ((end.Y - start.Y) * alpha + start.Y);

            //Paint point
            PointF p = new PointF(x, y);
            translateToPoint(g, p);
            g.FillEllipse(Brushes.Red, -5, -5, 11, 11);
        }

        /// <summary>
        /// Draws the Red Circle and the real values of the control point beside it.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="p"></param>
        /// <param name="numberFormat"></param>
        private void drawHoverPoint(Graphics g, PointF p, string numberFormat)
        {
            // The Y label sits left of the point, right-aligned and vertically centred; the X
            // label sits below it, horizontally centred.
            StringFormat formatY = new StringFormat();
            formatY.Alignment = StringAlignment.Far;
            formatY.LineAlignment = StringAlignment.Center;

            StringFormat formatX = new StringFormat();
            formatX.Alignment = StringAlignment.Center;
            formatX.LineAlignment = StringAlignment.Near;

            //Draw hover point
            g.DrawEllipse(penBlack, -10, -10, 21, 21);

            // translate normalized coordinates to "real" settings
            double actualX = p.X * (mainControl.MaxX - mainControl.MinX) + mainControl.MinX;
            // Maps normalized values back to the host's real range. Example: p.Y 0.25 with MinY 0
            // and MaxY 200 gives 50.
            double actualY = p.Y * (mainControl.MaxY - mainControl.MinY) + mainControl.MinY;

            string format = !string.IsNullOrEmpty(numberFormat) ? numberFormat : "G3";

            // Draw the number value in a readable format
            g.DrawString(actualY.ToString(format), SystemFonts.DefaultFont, Brushes.Black,
                new PointF(-15f, 0f), formatY);

            g.DrawString(actualX.ToString(format), SystemFonts.DefaultFont, Brushes.Black,
                new PointF(0f, 15f), formatX);

            // Both StringFormat objects are created anew on every call and disposed here.
            formatY.Dispose();
            formatX.Dispose();
        }

        #endregion Private Methods
    }
}
