namespace EasyLinkBusiness.DTO.JSTree
{
    using System;
    using System.Collections.Generic;

    public class JSTreeDTO
    {
        public JSTreeDTO(){ }

        private List<HeaderNode> _RootNodes;
		public List<HeaderNode> RootNodes
		{
			get
			{ 
                return _RootNodes;
			}
			set
			{
				_RootNodes = value;
			}
		}

        public static JSTreeDTO Empty()
        {
            JSTreeDTO forReturn = new JSTreeDTO();
            forReturn.RootNodes = new List<HeaderNode>();
            return forReturn;
        }

    }
    public class HeaderNode : Node
    {
        public HeaderNode() { }

        private List<Node> _children;
		public List<Node> children
		{
			get
			{ 
                return _children;
			}
			set
			{
				_children = value;
			}
		}
    }
    public class Node
    {
        public Node() { }

        private int _id;
		public int id
		{
			get
			{ 
                return _id;
			}
			set
			{
				_id = value;
			}
		}

        private string _text;
		public string text
		{
			get
			{ 
                return _text;
			}
			set
			{
				_text = value;
			}
		}

        private State _state;
		public State state
		{
			get
			{ 
                return _state;
			}
			set
			{
				_state = value;
			}
		}
    }
    public class State
    {
        public State() { }

        private Nullable<bool> _selected;
		public Nullable<bool> selected
		{
			get
			{ 
                return _selected;
			}
			set
			{
				_selected = value;
			}
		}

        private Nullable<bool> _opened;
		public Nullable<bool> opened
		{
			get
			{ 
                return _opened;
			}
			set
			{
				_opened = value;
			}
		}

    }
}
