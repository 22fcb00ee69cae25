namespace EasyLinkBusiness.DTO
{

    public class JQGridColumn
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _hidden;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _index;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _width;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _align;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _resizable;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _sortable;

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public bool hidden
        {
            get
            {
                return _hidden;
            }
            set
            {
                _hidden = value;
            }
        }
        public string index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
        public int width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        public string align
        {
            get
            {
                return _align;
            }
            set
            {
                _align = value;
            }
        }
        public bool resizable
        {
            get
            {
                return _resizable;
            }
            set
            {
                _resizable = value;
            }
        }
        public bool sortable
        {
            get
            {
                return _sortable;
            }
            set
            {
                _sortable = value;
            }
        }

        protected internal JQGridColumn()
        {
            sortable = true;
            hidden = false;
            index = string.Empty;
            align = "left";
            width = 150;
            resizable = true;
        }

    }

}
