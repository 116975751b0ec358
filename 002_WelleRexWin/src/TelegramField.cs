/*
 * Holds one field definition for Telegram: its sort position Index, tag number SubIndex, property
 * Name, field type, width, default value, referenced field name for length prefixes, and an Enable
 * switch. Every constructor sets Enable to true and RefName to empty unless one is given. SubIndex
 * stays 0 except in the constructor that takes it.
 */
namespace WelleRex
{
    public class TelegramField
    {
        private int _index;
        private int _subIndex;
        private string _name;
        public string Name { get { return _name; } set { _name = value; } }

        private TelegramFieldType _type = TelegramFieldType.Charactor;
        public TelegramFieldType Type { get { return _type; } set { _type = value; } }

        private TelegramFieldLength _length;
        public TelegramFieldLength Length { get { return _length; } set { _length = value; } }

        private object _default = null;
        public object Default { get { return _default; } set { _default = value; } }

        /// <summary>
        /// Names the field whose encoded size a Length field carries; Telegram matches it to Name
        /// exactly when building and lower-cases it as a key when parsing.
        /// </summary>
        private string _refName;
        public string RefName { get { return _refName; } set { _refName = value; } }

        private bool _enable;
        public bool Enable { get { return _enable; } set { _enable = value; } }

        public TelegramField(int index, string name, TelegramFieldType type, TelegramFieldLength length, object defValue)
        {
            _index = index;
            _name = name;
            _type = type;
            _length = length;
            _default = defValue;
            _refName = "";
            _enable = true;
        }


        public TelegramField(int index, int subIndex, string name, TelegramFieldType type, TelegramFieldLength length, object defValue)
        {
            _index = index;
            _subIndex = subIndex;
            _name = name;
            _type = type;
            _length = length;
            _default = defValue;
            _refName = "";
            _enable = true;
        }

        public TelegramField(int index, string name, TelegramFieldType type, TelegramFieldLength length, object defValue, string refName)
        {
            _index = index;
            _name = name;
            _type = type;
            _length = length;
            _default = defValue;
            _refName = refName;
            _enable = true;
        }

        /// <summary>
        /// 길이 필드의 참조 필드명을 배열로 받는 경우 (첫 번째 필드명 사용)
        /// </summary>
        public TelegramField(int index, string name, TelegramFieldType type, TelegramFieldLength length, object defValue, string[] refNames)
            : this(index, name, type, length, defValue, refNames != null && refNames.Length > 0 ? refNames[0] : "") { }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Written as the three-digit number after 'Q' in tagged fields, so values above 999
        /// produce more digits.
        /// </summary>
        public int SubIndex
        {
            get { return _subIndex; }
            set { _subIndex = value; }
        }
    }
}
