/*
 * Holds a single program-wide set of fog settings in static fields behind plain get and set
 * properties, with no checks or links between them. Until something assigns them, fog is off,
 * every distance and scale is zero, and the colour is transparent black, the C# default values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ObvoRa
{
    static class GlobalShaderFog
    {
        static bool fogOn;
        static float fogNear, fogFar, fogAltitudeScale, fogThining;
        static Color fogColor;

        public static bool FogOn
        {
            get { return fogOn; }
            set { fogOn = value;
            }
        }

        public static float FogNear
        {
            get { return fogNear; }
            set { fogNear = value; }
        }

        public static float FogFar
        {
            get { return fogFar; }
            set { fogFar = value; }
        }

        public static float FogAltitudeScale
        {
            get { return fogAltitudeScale; }
            set { fogAltitudeScale = value; }
        }

        public static float FogThining
        {
            get { return fogThining; }
            set { fogThining =  value; }
        }

        public static Color FogColor
        {
            get { return fogColor; }
            set { fogColor = value; }
        }
    }
}
