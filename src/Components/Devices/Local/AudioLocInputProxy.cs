/*
 * Describes a local audio capture input component to the wider Norvovex component system: it
 * reports a fixed id and the AudioCapture media type, seeds its property collection with defaults
 * for device, format and a ten-band equaliser, and builds the matching component. Property editing
 * goes through a nested editor that opens an AudioLocInputEditor form over the same collection
 * held by this proxy.
 */
namespace Norvovex.Components.Devices.Local
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Norvovex;

    public sealed class AudioLocInputProxy : LocInputProxy
    {
        //##################################################
        //#  IMPLEMENT COMPONENT
        //##################################################
        //==================================================

        #region ComponentProxy

        public const string ID = "devices.local.audio.v1";
        
        /// <summary>
        /// Returns the constant, so every instance reports the same id, which also keys the
        /// property collection built in the constructor.
        /// </summary>
        public override string Id           { get { return ID; } }
        public override MediaType MediaType { get { return MediaType.AudioCapture; } }
        
        //==================================================

        #endregion ComponentProxy

        //##################################################

        //==================================================

        #region Construction

        #region Construction Constants

        #region Properties Keyword

        #region PRIVATE Keyword

        internal const string DEVICE            = "device"     ;
        /// <summary>
        /// Sample rate, bits and channels are stored as text, like every other property value here.
        /// </summary>
        internal const string SAMPLE_RATE       = "sampleRate" ;
        internal const string BITS              = "bits"       ;
        internal const string CHANNELS          = "channels"   ;

        #region EQ Keyword

        /// <summary>
        /// One enable flag plus ten gain keys numbered 0 to 9; the numbering gives the band order.
        /// </summary>
        internal const string EQ_ENABLED = "eqEnabled";
        internal const string EQ_GAIN_0  = "eqGain0" ;
        internal const string EQ_GAIN_1  = "eqGain1" ;
        internal const string EQ_GAIN_2  = "eqGain2" ;
        internal const string EQ_GAIN_3  = "eqGain3" ;
        internal const string EQ_GAIN_4  = "eqGain4" ;
        internal const string EQ_GAIN_5  = "eqGain5" ;
        internal const string EQ_GAIN_6  = "eqGain6" ;
        internal const string EQ_GAIN_7  = "eqGain7" ;
        internal const string EQ_GAIN_8  = "eqGain8" ;
        internal const string EQ_GAIN_9  = "eqGain9" ;

        #endregion EQ Keyword

        #endregion PRIVATE Keyword

        #endregion Properties Keyword

        #endregion Construction Constants

        #region Construction Static

        /// <summary>
        /// Defaults shared by all instances: an empty device string, 44100 Hz, 16 bits, one
        /// channel, equaliser off (bool.FalseString, "False") and every gain "0".
        /// </summary>
        private static readonly Dictionary<string, string> defprops = new Dictionary<string, string>
        {
             { DEVICE      , string.Empty     }
            ,{ SAMPLE_RATE , "44100"          }
            ,{ BITS        , "16"             }
            ,{ CHANNELS    , "1"              }
            ,{ EQ_ENABLED  , bool.FalseString }
            ,{ EQ_GAIN_0   , "0"             }
            ,{ EQ_GAIN_1   , "0"             }
            ,{ EQ_GAIN_2   , "0"             }
            ,{ EQ_GAIN_3   , "0"             }
            ,{ EQ_GAIN_4   , "0"             }
            ,{ EQ_GAIN_5   , "0"             }
            ,{ EQ_GAIN_6   , "0"             }
            ,{ EQ_GAIN_7   , "0"             }
            ,{ EQ_GAIN_8   , "0"             }
            ,{ EQ_GAIN_9   , "0"             }
        };

        #endregion Construction Static

        /// <summary>
        /// Takes no arguments, so each new proxy starts from the defaults above under this proxy's
        /// id.
        /// </summary>
        public AudioLocInputProxy()
            : base(new PropertyCollection(ID, defprops))
        {
            
        }

        #endregion Construction

        //==================================================

        #region Component

        #region Component Property Editor

        private class PropertyEditor : PropertyCollectionEditor
        {
            public PropertyEditor(PropertyCollection properties)
                : base(properties)
            {

            }

            /// <summary>
            /// Hands the collection to the audio-specific form, so edits act on this proxy's
            /// properties rather than on a separate set.
            /// </summary>
            protected override Form OnShowEditor(PropertyCollection properties)
            {
                return new AudioLocInputEditor(properties);
            }
        }

        /// <summary>
        /// Each call makes a new editor, but all of them wrap the same Properties object.
        /// </summary>
        public override PropertyCollectionEditor GetPropertyCollectionEditor()
        {
            return new PropertyEditor(Properties);
        }

        #endregion Component Property Editor

        /// <summary>
        /// Each call builds a new AudioLocInput and passes it this proxy.
        /// </summary>
        protected override Component Create()
        {
            return new AudioLocInput(this);
        }

        #endregion Component

        //==================================================
    }
}
