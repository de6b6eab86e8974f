/*
 * Describes a rectangular text area: position, size, alignment, a maximum length and an adjust
 * flag, defaulting to 240 by 120 at 20,20. The setters clamp height and width at zero and the
 * maximum length at 16, while top and left accept any value, so the nested validator rejects
 * negative positions. State, ReadState and WriteState copy every field to take and restore
 * snapshots, and SetProperty and GetProperty map lower-cased names onto the properties.
 * GetLineSpacing divides the height among a given number of lines.
 */
namespace Norvovex
{
    using System;

    public sealed class Region : Groupable
    {
        internal const string TagXml = "Region";
        public const string TagAlignment = "alignment";
        public const string TagHeight = "height";
        public const string TagLeft = "left";
        public const string TagMaxlength = "maxlength";
        public const string TagTop = "top";
        public const string TagUseadjust = "useadjust";
        public const string TagWidth = "width";
        
        private TextAlignment alignment;
        private int height;
        private int left;
        private int maxLength;
        private int top;
        private bool useAdjust;
        private int width;

        internal Region()
            : base(new ValidatorImpl())
        {
            this.alignment = TextAlignment.Left;
            this.height = 120;
            this.left = 20;
            // The default of 37 already clears the setter's minimum of 16.
            this.maxLength = 37;
            this.useAdjust = false;
            this.top = 20;
            this.width = 240;
        }

        public override Groupable State
        {
            get
            {
                Region target = new Region();
                // Every field, including the clamped ones, is copied into the fresh Region.
                return this.WriteState(target);
            }
            set
            {
                Region target = value as Region;
                if (target == null)
                {
                    throw new InvalidCastException();
                }
                this.ReadState(target);
            }
        }

        public TextAlignment Alignment
        {
            get
            {
                return this.alignment;
            }
            set
            {
                this.alignment = value;
            }
        }

        public int Height
        {
            get
            {
                return this.height;
            }
            set
            {
                // Negative input is stored as zero, for example -5 becomes 0, so the property
                // never reads below zero.
                this.height = (value > 0) ? value : 0;
            }
        }

        public int Left
        {
            get
            {
                return this.left;
            }
            set
            {
                // No clamping here: negative values are stored and later reported by
                // ValidatePosition.
                this.left = value;
            }
        }

        public int MaxLength
        {
            get
            {
                return this.maxLength;
            }
            set
            {
                // Values of 16 or less become 16, so 10 gives 16 while 40 stays 40.
                this.maxLength = (value > 0x10) ? value : 0x10;
            }
        }

        public int Top
        {
            get
            {
                return this.top;
            }
            set
            {
                this.top = value;
            }
        }

        public bool UseAdjust
        {
            get
            {
                return this.useAdjust;
            }
            set
            {
                this.useAdjust = value;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = (value > 0) ? value : 0;
            }
        }

        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            // Unlike Language and Speaker, a null value is rejected up front, before any name
            // matching.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            switch (name.ToLowerInvariant())
            {
                case "alignment":
                    // This is an unboxing cast, so the value must already be a TextAlignment; a
                    // string or an int throws InvalidCastException.
                    this.Alignment = (TextAlignment)value;
                    return;

                case "height":
                    // The numeric cases parse the value's text with the current culture, so the
                    // string "120" and a boxed 120 both work, and the clamping setters still apply
                    // afterwards.
                    this.Height = int.Parse(value.ToString());
                    return;

                case "left":
                    this.Left = int.Parse(value.ToString());
                    return;

                case "maxlength":
                    this.MaxLength = int.Parse(value.ToString());
                    return;

                case "top":
                    this.Top = int.Parse(value.ToString());
                    return;

                case "useadjust":
                    this.UseAdjust = bool.Parse(value.ToString());
                    return;

                case "width":
                    this.Width = int.Parse(value.ToString());
                    return;
            }
            base.SetProperty(name, value);
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            switch (name.ToLowerInvariant())
            {
                case "alignment":
                    return this.Alignment;

                case "height":
                    return this.Height;

                case "left":
                    return this.Left;

                case "maxlength":
                    return this.MaxLength;

                case "useadjust":
                    return this.UseAdjust;

                case "top":
                    return this.Top;

                case "width":
                    return this.Width;
            }
            return base.GetProperty(name);
        }

        public override string ToString()
        {
            // Returns the bare id, with no size or position.
            return base.Id;
        }

        public static Region Create()
        {
            string newId = Norvovex.Properties.Resources.Region_Id_Default;
            RegionGroup regions = ProjectManager.Instance.Project.Regions;
            if (regions.Count > 0)
            {
                newId = regions.GetNewId(Norvovex.Properties.Resources.Region_Id_Format);
            }
            return new Region { Id = newId };
        }
        
        public float GetLineSpacing(int count)
        {
            // Subtracts four from the height, divides by the line count and rounds down: height
            // 120 with 3 lines gives 116 / 3 = 38.67, so 38. A count of zero gives infinity, or
            // NaN when the height is exactly 4, and heights below 4 give negative spacing.
            return (float)Math.Floor((double)(this.Height - 4) / (double)count);
        }

        private void ReadState(Region state)
        {
            // Fields are copied directly, so the clamping setters do not run again here.
            this.alignment = state.alignment;
             this.height = state.height;
            this.left = state.left;
            this.maxLength = state.maxLength;
            this.useAdjust = state.useAdjust;
            this.top = state.top;
            this.width = state.width;
            base.ReadState(state);
        }

        private Region WriteState(Region state)
        {
            state = base.WriteState(state) as Region;
            if (state == null)
            {
                return null;
            }
            state.alignment = this.alignment;
            state.height = this.height;
            state.left = this.left;
            state.maxLength = this.maxLength;
            state.top = this.top;
            state.useAdjust = this.useAdjust;
            state.width = this.width;
            return state;
        }

        /// <summary>
        /// Extends the shared groupable checks with position and size rules for Region.
        /// </summary>
        private class ValidatorImpl : GroupableValidator
        {
            protected override void OnValidate()
            {
                // Region checks run only when the base checks leave the result at Ok; otherwise
                // the base message stands.
                base.OnValidate();
                if (this.Result == ValidationResult.Ok)
                {
                    // Position is checked before size and each check stops at its first failure,
                    // so a Region with both a negative top and a negative left reports only the
                    // top.
                    if (!this.ValidatePosition())
                    {
                        return;
                    }
                    if (!this.ValidateSize())
                    {
                        return;
                    }
                    this.Result = ValidationResult.Ok;
                    this.Message = string.Empty;
                }
            }

            private bool ValidatePosition()
            {
                Region target = (Region)this.Target;
                if (target.Top < 0)
                {
                    this.Result = ValidationResult.Error;
                    this.Message = Norvovex.Properties.Resources.Region_Top_Negative;
                    return false;
                }
                if (target.Left < 0)
                {
                    this.Result = ValidationResult.Error;
                    this.Message = Norvovex.Properties.Resources.Region_Left_Negative;
                    return false;
                }
                return true;
            }

            private bool ValidateSize()
            {
                Region target = (Region)this.Target;
                // Width and height are checked here too, even though their setters never store
                // negatives.
                if (target.Width < 0)
                {
                    this.Result = ValidationResult.Error;
                    this.Message = Norvovex.Properties.Resources.Region_Width_Negative;
                    return false;
                }
                if (target.Height < 0)
                {
                    this.Result = ValidationResult.Error;
                    this.Message = Norvovex.Properties.Resources.Region_Height_Negative;
                    return false;
                }
                return true;
            }
        }
    }
}
