/*
 * Serializable exponential-mode setting; the modifier starts at zero.
 */
using System;
using System.Reflection;

namespace GraphControls.Model
{
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class SettingsExponentialCurveMode
    {
        public double modifier = 0;
    }
}
