/*
 * Serializable point list for the custom curve mode, empty but not null when created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace GraphControls.Model
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class SettingsCustomCurveMode
    {
        public List<PointF> points = new List<PointF>();
    }
}
