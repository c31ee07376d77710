/*
 * Hosts a curve editor: two tabs choose between a custom point curve and an exponential curve, an
 * embedded diagram shows and edits the curve, and four text boxes set the axis bounds. The `curve`
 * settings object is the shared state. Tab changes, track bar moves, text edits, the Clear button
 * and the diagram's CurveChanged event all write into it. LoadCurveSettings replaces it and pushes
 * its values into the widgets, and SaveCurveSettings fills it from the diagram and returns it.
 * Curve modes are looked up in Diagram.CurveModes by the strings "custom" and "exponential", which
 * match the tab page Tags.
 */
using System;
using System.Windows.Forms;
using GraphControls.Model;

namespace GraphControls.View
{
    public partial class GenericCurveControl : UserControl
    {
        public GenericCurveControl()
        {
            InitializeComponent();

            // The null check puts a new instance in place, which is not added to Controls, so that
            // the handlers below never dereference a null Diagram.
            Diagram = diagram;
            if(Diagram == null)
            {
                Diagram = new GenericCurveDiagramControl();
            }
            
            Diagram.CurveChanged += diagram_CurveChanged;
            Diagram.Padding = new Padding(40);

            // Checking Add raises CheckedChanged, so the custom mode starts in EditMode.AddMode.
            radioButtonAdd.Checked = true;
        }

        public string MinXLabel {
            get {
                return labelMinX.Text;
            }
            // When the label is hidden, its text is shown on the diagram as DescriptionMinX
            // instead. When it is visible, only the label changes. The other three axis properties
            // follow the same pattern.
            set {
                labelMinX.Text = value;
                if( labelMinX.Visible == false) {
                    Diagram.DescriptionMinX = labelMinX.Text;
                }
            }
        }

        public bool MinXLabelVisible {
            get {
                return labelMinX.Visible;
            }
            // Hiding also hides the text box and copies the label text to the diagram. Showing it
            // again does not clear the diagram description.
            set {
                labelMinX.Visible = value;
                textBoxMinX.Visible = value;
                if (value == false) {
                    Diagram.DescriptionMinX = labelMinX.Text;
                }       
            }
        }

        public string MaxXLabel {
            get {
                return labelMaxX.Text;
            }
            set {
                labelMaxX.Text = value;
                if (labelMaxX.Visible == false) {
                    Diagram.DescriptionMaxX = labelMaxX.Text;
                }
            }
        }

        public bool MaxXLabelVisible {
            get {
                return labelMaxX.Visible;
            }
            set {
                labelMaxX.Visible = value;
                textBoxMaxX.Visible = value;
                if (value == false) {
                    Diagram.DescriptionMaxX = labelMaxX.Text;
                }
            }
        }

        public string MinYLabel {
            get {
                return labelMinY.Text;
            }
            set {
                labelMinY.Text = value;
                if (labelMinY.Visible == false) {
                    Diagram.DescriptionMinY = labelMinY.Text;
                }
            }
        }

        public bool MinYLabelVisible {
            get {
                return labelMinY.Visible;
            }
            set {
                labelMinY.Visible = value;
                textBoxMinY.Visible = value;
                if (value == false) {
                    Diagram.DescriptionMinY = labelMinY.Text;
                }
            }
        }

        public string MaxYLabel {
            get {
                return labelMaxY.Text;
            }
            set {
                labelMaxY.Text = value;
                if (labelMaxY.Visible == false) {
                    Diagram.DescriptionMaxY = labelMaxY.Text;
                }
            }
        }

        public bool MaxYLabelVisible {
            get {
                return labelMaxY.Visible;
            }
            set {
                labelMaxY.Visible = value;
                textBoxMaxY.Visible = value;
                if (value == false) {
                    Diagram.DescriptionMaxY = labelMaxY.Text;
                }
            }
        }

        /// <summary>
        /// string, custom or exponential
        /// </summary>
        public string CurveMode {
            get {
                return (string)tabControl1.TabPages[tabControl1.SelectedIndex].Tag;
            }
            // Calls the handler directly so that curve.curveMode and Diagram.CurrentMode are
            // updated even when the index is already selected and no event fires. A value that
            // matches no Tag leaves the selection as it is.
            set {
                for (int i = 0; i < tabControl1.TabPages.Count; i++) {
                    if((string)tabControl1.TabPages[i].Tag == value) {
                        tabControl1.SelectedIndex = i;
                        tabControl1_SelectedIndexChanged(tabControl1, null);
                    }
                }
            }
        }

        /// <summary>
        /// LoadCurveSettings replaces this with the caller's instance, so later edits write into
        /// that caller's object.
        /// </summary>
        SettingsCurve curve = new SettingsCurve();

        /// <summary>
        /// True only while LoadCurveSettings is pushing values into the widgets.
        /// </summary>
        private bool isLoading;

        public GenericCurveDiagramControl Diagram {
            get; private set;
        }
        private void diagram_CurveChanged(object sender, EventArgs e)
        {
            // Saving mid-load would copy the diagram's old modifier and points over the settings
            // that were just loaded, before they reach the diagram.
            if( ! isLoading) {
                SaveCurveSettings();
            }
        }

        /// <summary>
        /// Bounds are not copied here, because the text box handlers keep them current. Each call
        /// returns the same instance.
        /// </summary>
        public SettingsCurve SaveCurveSettings() {
            curve.curveMode = CurveMode;
            curve.exponentialCurveMode.modifier = ((ExponentialCurveControlMode)Diagram.CurveModes["exponential"]).Modifier;
            curve.customCurveMode.points = ((CustomCurveControlMode)Diagram.CurveModes["custom"]).ControlPoints;
            return curve;
        }

        public void LoadCurveSettings(SettingsCurve settings) {
            isLoading = true;
            this.curve = settings;
            // Setting each text box raises TextChanged, which parses the text back into curve and
            // sets the matching Diagram bound.
            textBoxMinX.Text = curve.curveMinX.ToString();
            textBoxMaxX.Text = curve.curveMaxX.ToString();
            textBoxMinY.Text = curve.curveMinY.ToString();
            textBoxMaxY.Text = curve.curveMaxY.ToString();
            this.CurveMode = curve.curveMode;
            ((ExponentialCurveControlMode)Diagram.CurveModes["exponential"]).Modifier = curve.exponentialCurveMode.modifier;
            // A modifier of 0.35 becomes 35. ValueChanged then writes 35 / 100 back to both the
            // diagram and curve. A modifier of 0.357 truncates to 35 and is stored back as 0.35.
            // Values outside -1 to 1 fall outside the track bar's -100 to 100 range, which
            // TrackBar rejects.
            trackBar1.Value = (int)( curve.exponentialCurveMode.modifier * 100);
            ((CustomCurveControlMode)Diagram.CurveModes["custom"]).ControlPoints = curve.customCurveMode.points;

            isLoading = false;
        }
        private void radioButtonAdd_CheckedChanged(object sender, EventArgs e)
        {
            // All three radio buttons share this handler. The button being unchecked also raises
            // the event and returns early, so only the newly checked button's Tag sets EditMode.
            RadioButton rb = (RadioButton)sender;
            if( ! rb.Checked) {
                return;
            }
            if ((string)rb.Tag == "add") {
                ((CustomCurveControlMode)Diagram.CurveModes["custom"]).EditMode = EditMode.AddMode;
            }else if ((string)rb.Tag == "remove") {
                ((CustomCurveControlMode)Diagram.CurveModes["custom"]).EditMode = EditMode.RemoveMode;
            }
            else if ((string)rb.Tag == "move") {
                ((CustomCurveControlMode)Diagram.CurveModes["custom"]).EditMode = EditMode.MoveMode;
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            ((CustomCurveControlMode)Diagram.CurveModes["custom"]).Clear();
            // Re-reads the points after Clear so that curve holds the cleared list.
            curve.customCurveMode.points = ((CustomCurveControlMode)Diagram.CurveModes["custom"]).ControlPoints;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            curve.curveMode = CurveMode;

            Diagram.CurrentMode = Diagram.CurveModes[CurveMode];
        }

        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            // Maps the range -100 to 100 onto -1.0 to 1.0. For example, 25 becomes 0.25.
            double modifier = ((TrackBar)sender).Value / 100.0;
            ((ExponentialCurveControlMode)Diagram.CurveModes["exponential"]).Modifier = modifier;
            curve.exponentialCurveMode.modifier = modifier;
        }

        /// <summary>
        /// updates Diagram settings when values are edited manuall
        /// </summary>
        public void ManualUpdate() {
            // TryParse sets the out value to 0 on failure, so unparsable text stores 0. A MinY of
            // 0 becomes 1. Rewriting the text box raises TextChanged, which also sets Diagram.MinY
            // to 1. The other bounds reach only curve here, not the diagram.
            double x; double y;
            double.TryParse(textBoxMinX.Text, out x);
            double.TryParse(textBoxMinY.Text, out y);
            curve.curveMinX = x;
            curve.curveMinY = y;
            if(curve.curveMinY == 0) {
                curve.curveMinY = 1;
                textBoxMinY.Text = "1";
            }
            double.TryParse(textBoxMaxX.Text, out x);
            double.TryParse(textBoxMaxY.Text, out y);
            curve.curveMaxX = x;
            curve.curveMaxY = y;
        }

        /// <summary>
        /// Stores the parsed value into curve only, without touching the diagram. Unparsable text
        /// leaves curve unchanged.
        /// </summary>
        private void textBoxMinX_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            double value;
            if(!double.TryParse(tb.Text, out value)) {
                return;
            }

            
            string tag = (string)tb.Tag;
            if (tag == "minx") {
                curve.curveMinX = value;
            }
            else if (tag == "maxx") {
                curve.curveMaxX = value;
            }
            else if (tag == "miny") {
                curve.curveMinY  = value;
            }
            else if (tag == "maxy") {
                curve.curveMaxY = value;
            }
            else return;
            
        }

        /// <summary>
        /// Runs on every keystroke, so each parsable intermediate text updates curve and the
        /// diagram at once. Text such as "-" fails to parse and is skipped, leaving the last valid
        /// bound in place.
        /// </summary>
        private void textBoxMinX_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            double value;
            if (!double.TryParse(tb.Text, out value)) {
                return;
            }
            string tag = (string)tb.Tag;
            if (tag == "minx") {
                curve.curveMinX = value;
                Diagram.MinX = value;
            }
            else if (tag == "maxx") {
                curve.curveMaxX = value;
                Diagram.MaxX = value;
            }
            else if (tag == "miny") {
                curve.curveMinY = value;
                Diagram.MinY = value;
            }
            else if (tag == "maxy") {
                curve.curveMaxY = value;
                Diagram.MaxY = value;
            }
            else return;

        }


    }
}
