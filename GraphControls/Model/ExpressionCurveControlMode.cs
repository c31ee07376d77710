/*
 * Shows a curve defined by a typed C# expression in x instead of editable points. SetExpression
 * compiles the text with Roslyn scripting into a Func<double, double>. UpdatePoints samples that
 * function at 100 evenly spaced positions into normalized points, and PaintDiagram joins them with
 * lines. Mouse input is ignored, and PaintValue marks a real input value by calling the function
 * directly.
 */
using GraphControls.Util;
using GraphControls.View;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphControls.Model
{
    public class ExpressionCurveControlMode : AbstractCurveControlMode
    {
        #region Private Fields

        private readonly Pen penBlack = new Pen(Brushes.Black);
        /// <summary>
        /// Fixed array of 100 samples; index i sits at X = i / 99, so the first sample is at 0 and
        /// the last at 1.
        /// </summary>
        private readonly PointF[] controlPoints;
        private string expressionString;
        private Func<double, double> expressionFunc;

        #endregion Private Fields

        #region Public Constructors

        public ExpressionCurveControlMode(GenericCurveDiagramControl mainControl)
            : base(mainControl)
        {
            controlPoints = new PointF[100];
            expressionString = "x";
            //Expression func is a f(x) = x
            expressionFunc = (x) => { return x; };
            // Samples the identity function so a curve is drawn before any expression is set.
            UpdatePoints();
        }

        #endregion Public Constructors

        #region Public Properties

        public string Expression
        {
            get { return expressionString; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Wraps the text as the body of the lambda "x =&gt; expression" with System imported, so
        /// input like Math.Sin(x) compiles. Result blocks until evaluation finishes. On success the
        /// points are resampled, the host is told the curve changed, and error is empty.
        /// </summary>
        public bool SetExpression(string expression, out string error)
        {
            try
            {
                expressionFunc = CSharpScript.EvaluateAsync<Func<double, double>>("x => " + expression, ScriptOptions.Default.WithImports("System")).Result;
                expressionString = expression;
                UpdatePoints();
                mainControl.FireCurveChanged();
                error = "";
                return true;
            }
            catch (Exception ex)
            {
                // The previous function stays, so the points, the value and Expression still agree.
                error = ex.Message;
                return false;
            }
        }

        public void UpdatePoints()
        {
            for (int i = 0; i < controlPoints.Length; i++)
            {
                // Example with 100 samples: i = 33 gives t = 33/99, about 0.333.
                double t = i / (double)(controlPoints.Length - 1);
                float maxX = (float)this.mainControl.MaxX;
                float maxY = (float)this.mainControl.MaxY;
                // A zero MaxX or MaxY is replaced by 1, so the input scale and the division below
                // stay defined.
                if (maxX == 0)
                {
                    maxX = 1;
                }
                if (maxY == 0)
                {
                    maxY = 1;
                }

                // The function receives t scaled to 0..maxX, and its result is divided by maxY.
                // Example: x*x with MaxX 10 and MaxY 100 gives f(5) = 25 and y = 0.25 at t = 0.5.
                // The result is then passed to MathUtils.limit with bounds 0 and 1.
                float y = ((float)expressionFunc((t * maxX))) / maxY;

                y = MathUtils.limit(y, 0f, 1f);

                controlPoints[i] = new PointF((float)t, y);
            }

            mainControl.Invalidate();
        }

        /// <summary>
        /// The curve can't be edited with the mouse; every handler reports no change.
        /// </summary>
        public override bool MouseLeave(object sender, EventArgs e)
        {
            return false;
        }

        public override bool MouseMove(object sender, MouseEventArgs e)
        {
            return false;
        }

        public override bool MouseUp(object sender, MouseEventArgs e)
        {
            return false;
        }

        public override bool MouseDown(object sender, MouseEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Joins consecutive samples with straight lines; no point markers are drawn.
        /// </summary>
        public override void PaintDiagram(Graphics g)
        {
            for (int i = 0; i < controlPoints.Length - 1; i++)
            {
                PointF p1 = controlPoints[i];
                PointF p2 = controlPoints[i + 1];
                Point p1Trans = transformFromNormalized(p1);
                Point p2Trans = transformFromNormalized(p2);
                g.DrawLine(penBlack, p1Trans, p2Trans);
            }
        }

        /// <summary>
        /// X is clamped and normalized as in the point-based mode. Y is the function evaluated at
        /// the given value, divided by MaxY.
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

            float y = 0;
            if (expressionFunc != null)
            {
                y = (float)(expressionFunc(value) / mainControl.MaxY);
            }

            //Paint point
            PointF p = new PointF(x, y);
            translateToPoint(g, p);
            g.FillEllipse(Brushes.Red, -5, -5, 11, 11);
        }

        #endregion Public Methods
    }

    /// <summary>
    /// Serializable holder of the expression text.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = true)]
    public class SettingsExpressionCurveMode
    {
        /// <summary>
        /// Defaults to the identity expression, matching the mode's starting function.
        /// </summary>
        public string ExpressionString = "x";

        public SettingsExpressionCurveMode() { }
    }
}
