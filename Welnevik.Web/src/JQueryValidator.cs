using System;
using System.Text;

namespace Welnevik.Web
{
    /// <summary>
    /// Describes one form field's checks and writes them as a validator="key:value;..." attribute.
    /// </summary>
    public class JQueryValidator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JQueryValidator"/> class.
        /// </summary>
        public JQueryValidator()
        {
            // Tip and ValueType get defaults here, so both always have a value when ToString
            // writes them. NonNull starts false.
            Tip = "Value is error!";
            ValueType = ValidatorType.String;
        }

        private bool nonnull;
        /// <summary>
        /// Gets or sets the non null.
        /// </summary>
        /// <value>The non null.</value>
        public bool NonNull
        {
            get { return nonnull; }
            set { nonnull = value; }
        }

        private ValidatorType type;
        /// <summary>
        /// Gets or sets the type of the value.
        /// </summary>
        /// <value>The type of the value.</value>
        public ValidatorType ValueType
        {
            get { return type; }
            set { type = value; }
        }


        private string campare;
        /// <summary>
        /// Gets or sets the campare.
        /// </summary>
        /// <value>The campare.</value>
        public string Campare
        {
            get { return campare; }
            set { campare = value; }
        }

        private CompareType compareType;
        /// <summary>
        /// Gets or sets the type of the compare.
        /// </summary>
        /// <value>The type of the compare.</value>
        public CompareType CompareType
        {
            get { return compareType; }
            set { compareType = value; }
        }

        private string max;
        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        /// <value>The max.</value>
        public string Max
        {
            get { return max; }
            set { max = value; }
        }

        private string min;
        /// <summary>
        /// Gets or sets the min.
        /// </summary>
        /// <value>The min.</value>
        public string Min
        {
            get { return min; }
            set { min = value; }
        }

        private string regex;
        /// <summary>
        /// Gets or sets the regex.
        /// </summary>
        /// <value>The regex.</value>
        public string Regex
        {
            get { return regex; }
            set { regex = value; }
        }

        private string tip;
        /// <summary>
        /// Gets or sets the tip.
        /// </summary>
        /// <value>The tip.</value>
        public string Tip
        {
            get { return tip; }
            set { tip = value; }
        }

        private string tipcontrol;
        /// <summary>
        /// Gets or sets the tip control.
        /// </summary>
        /// <value>The tip control.</value>
        public string TipControl
        {
            get { return tipcontrol; }
            set { tipcontrol = value; }
        }

        /// <summary>
        /// Left null, the length limits are not written at all. Zero still counts as a set value.
        /// </summary>
        private int? lengthmin;
        /// <summary>
        /// Gets or sets the length min.
        /// </summary>
        /// <value>The length min.</value>
        public int? LengthMin
        {
            get { return lengthmin; }
            set { lengthmin = value; }
        }

        private int? lengthmax;
        /// <summary>
        /// Gets or sets the length max.
        /// </summary>
        /// <value>The length max.</value>
        public int? LengthMax
        {
            get { return lengthmax; }
            set { lengthmax = value; }
        }

        private string url;
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        private string param;
        /// <summary>
        /// Gets or sets the params.
        /// </summary>
        /// <value>The params.</value>
        public string Params
        {
            get { return param; }
            set { param = value; }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The result starts with a space so it can be placed straight after other attribute
            // text in a tag.
            StringBuilder str = new StringBuilder();
            str.Append(" validator=\"");
            // Enum and bool names are lower-cased, e.g. true becomes "true" and
            // ValidatorType.String becomes "string".
            str.Append("nonnull:" + NonNull.ToString().ToLower());
            str.Append(";type:" + ValueType.ToString().ToLower());
            if (Regex != null)
            {
                // Each backslash is doubled, so the pattern \d+ is written as \\d+.
                str.Append(";regex:" + Regex.Replace(@"\", @"\\"));
            }
            if (Campare != null)
            {
                // The compare type is written only together with a compare target.
                str.Append(";campare:" + Campare + ";comparetype:" + CompareType.ToString().ToLower());
            }
            // Tipcontrol and tip are always written. A null value gives an empty entry, e.g.
            // ";tipcontrol:".
            str.Append(";tipcontrol:" + TipControl);
            str.Append(";tip:" + Tip);

            if (Max != null) str.Append(";max:" + Max);
            if (Min != null) str.Append(";min:" + Min);
            if (LengthMin.HasValue) str.Append(";lengthmin:" + LengthMin);
            if (LengthMax.HasValue) str.Append(";lengthmax:" + LengthMax);
            if (Url != null)
            {
                str.Append(";url:" + Url);
                // Params goes out only with Url. It is written even when null, as ";params:".
                str.Append(";params:" + Params);
            }
            // Values are written as given. Nothing but the regex backslashes is changed.
            str.Append("\"");

            return str.ToString();
        }
    }
}
