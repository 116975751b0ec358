namespace WelleRex
{
    /// <summary>
    /// 전문 필드 길이
    /// </summary>
    public class TelegramFieldLength
    {
        #region Private Field
        int _value;
        bool _variable;
        #endregion

        #region Public Property
        /// <summary>
        /// 길이
        /// </summary>
        public int Value { get { return _value; } set { _value = value; } }
        /// <summary>
        /// 가변 길이 여부
        /// </summary>
        public bool Variable { get { return _variable; } set { _variable = value; } }
        #endregion

        #region Constructor
        /// <summary>
        /// Value is the field length and Variable marks it as variable. The one-argument
        /// constructor below always makes a fixed-length entry.
        /// </summary>
        public TelegramFieldLength(int value, bool variable)
        {
            _value = value;
            _variable = variable;
        }

        /// <summary>
        /// 고정 길이
        /// </summary>
        public TelegramFieldLength(int value) : this(value, false) { }
        #endregion
    }
}
