/*
 * Builds menus for the browser: SSCMenu holds an id, name, icon, onchange handler and an ordered
 * array of SSCMenuItem, and each item can hold its own items to form a submenu. The arrays start
 * null and are replaced by a new array on each change, never edited in place. They are exposed
 * only through get-only properties, so every change goes through Add, Insert, Remove or RemoveAll.
 * Because the converter drops null, empty and false values, a menu without items has no menuitems
 * key, and an item shows only its set fields.
 */
using System;
using System.Collections.Generic;


namespace WebConsole.Common.Serialize
{
    /// <summary>
    /// Menu Type
    /// </summary>
    public class SSCMenuItem : SSCDataType
    {
        private string idField;

        private string nameField;

        private string iconField;

        private string actionField;

        private bool isSeperatorField;

        /// <summary>
        /// Starts true, so an item is enabled unless told otherwise. When set to false, the
        /// converter omits the key instead of sending false.
        /// </summary>
        private bool enableField = true;

        private bool selectedField;

        private string tooltipField;

        private bool isTextField;

        private bool isSubItemField;

        /// <summary>
        /// Null until the first Add, so an item without subitems carries no menuitems key.
        /// </summary>
        private SSCMenuItem[] menuitemsField;

        private SSCMenuItemType typeField;

        private bool disableItemField;
        
        [Serialize(true)]
        public bool selected
        {
            get
            {
                return this.selectedField;
            }
            set
            {
                this.selectedField = value;
            }
        }

        [Serialize(true)]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [Serialize(true)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [Serialize(true)]
        public string icon
        {
            get
            {
                return this.iconField;
            }
            set
            {
                this.iconField = value;
            }
        }

        [Serialize(true)]
        public string action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        [Serialize(true)]
        public bool enable
        {
            get
            {
                return this.enableField;
            }
            set
            {
                this.enableField = value;
            }
        }

        [Serialize(true)]
        public bool isSeperator
        {
            get
            {
                return this.isSeperatorField;
            }
            set
            {
                this.isSeperatorField = value;
            }
        }

        [Serialize(true)]
        public string tooltip
        {
            get
            {
                return this.tooltipField;
            }
            set
            {
                this.tooltipField = value;
            }
        }

        [Serialize(true)]
        public bool isText
        {
            get
            {
                return this.isTextField;
            }
            set
            {
                this.isTextField = value;
            }
        }

        [Serialize(true)]
        public bool isSubItem
        {
            get
            {
                return this.isSubItemField;
            }
            set
            {
                this.isSubItemField = value;
            }
        }

        [Serialize(true)]
        public SSCMenuItem[] menuitems
        {
            get
            {
                return this.menuitemsField;
            }
        }

        /// <summary>
        /// Written whenever it is non-null, because the converter filters only strings and
        /// booleans.
        /// </summary>
        [Serialize(true)]
        public SSCMenuItemType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [Serialize(true)]
        public bool disableItem
        {
            get
            {
                return this.disableItemField;
            }
            set
            {
                this.disableItemField = value;
            }
        }

        /// <summary>
		/// Adds a menu item to the end of the menu
		/// </summary>
		/// <param name="item">the menu item object to add</param>
		public void Add(SSCMenuItem item){
			// Grows the array by one copy per call. For example, with two items it becomes length
			// three and the new item goes to index two; from null it starts as a one-element
			// array.
			int itemCount = GetItemCount();
			if(menuitemsField!=null)
				Array.Resize(ref menuitemsField, itemCount+1);
			else 
				menuitemsField = new SSCMenuItem[1];
			menuitemsField[itemCount] = item;
		}

		///<summary>
		/// Gets the total number of menu items in this menu
		///</summary>
		///<returns>the total number of menu items in this menu</returns>
		public int GetItemCount(){
			// Counts slots, so null items added earlier are counted too.
			if(menuitemsField != null)
				return menuitemsField.Length;
			return 0;
		}
    }

    /// <summary>
    /// Menu Type
    /// </summary>
    public class SSCMenu : SSCDataType
    {
		private string idField;

		private string nameField;

		private string iconField;

		private string onchangeField;

		/// <summary>
		/// Follows the same storage rules as an item's subitems: null until the first Add or
		/// Insert, then replaced by a new array on each change.
		/// </summary>
		private SSCMenuItem[] menuitemsField;

		[Serialize(true)]
		public string id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}

		[Serialize(true)]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		[Serialize(true)]
		public string icon
		{
			get
			{
				return this.iconField;
			}
			set
			{
				this.iconField = value;
			}
		}

		[Serialize(true)]
		public string onchange
		{
			get
			{
				return this.onchangeField;
			}
			set
			{
				this.onchangeField = value;
			}
		}

		[Serialize(true)]
		public SSCMenuItem[] menuitems
		{
			get
			{
				return this.menuitemsField;
			}
		}

		/// <summary>
		/// Adds a menu item to the end of the menu
		/// </summary>
		/// <param name="item">the menu item object to add</param>
		public void Add(SSCMenuItem item){
			// Appends the same way as SSCMenuItem.Add; null items are stored as given.
			int itemCount = GetItemCount();
			if(menuitemsField!=null)
				Array.Resize(ref menuitemsField, itemCount+1);
			else
				menuitemsField = new SSCMenuItem[1];
			menuitemsField[itemCount] = item;
		}
		
		/// <summary>
		/// Inserts a menu item at the specified index
		/// </summary>
		/// <param name="item">the menu item object to insert</param>
		/// <param name="index">the position to insert the menu item</param>
		public void Insert(SSCMenuItem item,int index){
			// Valid positions run from zero to the current count, where the count itself means
			// append. For example, with three items index 3 appends, while index 4 or -1 is
			// ignored without error.
			if(index>=0 && index<=GetItemCount()){
				//insert into the item array
				if(menuitemsField==null){
					// An empty starting array lets index 0 insert into a menu that has no items
					// yet.
					menuitemsField=new SSCMenuItem[0];
				}
				List<SSCMenuItem> tmpList = new List<SSCMenuItem>(menuitemsField);
				tmpList.Insert(index,item);
				// Rebuilds the whole array, so an array taken earlier from menuitems keeps its old
				// content.
				menuitemsField = tmpList.ToArray();


			}
		}

		/// <summary>
		/// Removes the specified menu item object from this menu
		/// </summary>
		/// <param name="index">the position of the menu item object to remove</param>
		public void Remove(int index){
			// Only existing positions 0 to count-1 are removed, and anything else is ignored.
			// Removing the last item leaves an empty array, which still reaches the JSON as [].
			if(index>=0 && index<GetItemCount()){
				if(menuitemsField==null){
					return;
				}
				List<SSCMenuItem> tmpList = new List<SSCMenuItem>(menuitemsField);
				tmpList.RemoveAt(index);
				menuitemsField = tmpList.ToArray();
			}
		}

		/// <summary>
		/// Removes all the menu items in the menu
		/// </summary>
		public void RemoveAll(){
			// Sets null rather than an empty array, so the menuitems key disappears from the JSON,
			// unlike removing the items one by one.
			menuitemsField = null;
		}


		/// <summary>
		/// Adds a separator (menu item with isSeperator set to true) to the end of the menu
		/// </summary>
		public void AddSeparator(){
			// A separator is a plain item with only isSeperator set; its enable flag keeps its
			// true default.
			SSCMenuItem newSep = new SSCMenuItem();
			newSep.isSeperator = true;
			this.Add(newSep);
		}

		/// <summary>
		/// Inserts a separator (menu item with isSeperator set to true) at the specified position
		/// </summary>
		/// <param name="index">the position to insert the separator</param>
		public void InsertSeparator(int index){
			SSCMenuItem newSep = new SSCMenuItem();
			newSep.isSeperator = true;
			Insert(newSep, index);
		}

		/// <summary>
		/// Retrieves the specified menu item object
		/// </summary>
		/// <param name="index">the position of the menu item to retrieve</param>
		public SSCMenuItem GetItem(int index){
			// Out-of-range positions, or a menu without items, give null instead of throwing.
			if(menuitemsField!=null && index>=0 && index<GetItemCount())
				return menuitemsField[index];
			return null;
		}

		/// <summary>
		/// Gets the total number of menu items in this menu
		/// </summary>
		/// <returns>the total number of menu items in this menu</returns>
		public int GetItemCount(){
			if(menuitemsField != null)
				return menuitemsField.Length;
			return 0;
		}

    }
}
