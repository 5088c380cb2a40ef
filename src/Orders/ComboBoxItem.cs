using System;

namespace RaldeVik.Orders
{
	/// <summary>
	/// This class is an item instance of the itemsObjects
	/// This object is used to be placed into a comboBox
	/// or a listBox
	/// </summary>
	class ComboBoxItem
	{
		public int id;
		public String text;
		public System.Collections.Hashtable bean;
		public Object tag;

		public ComboBoxItem(int id, System.Collections.Hashtable bean, String text)
		{
			this.id = id;
			this.bean = bean;
			this.text = text;
		}

		public ComboBoxItem(int id, Object tag, String text)
		{
			this.id = id;
			this.tag = tag;
			this.text = text;
		}

		/// <summary>
		/// text stays null, so ToString returns null.
		/// </summary>
		public ComboBoxItem(int id)
		{
			this.id = id;
		}

		public override string ToString()
		{
			return this.text;
		}
        
        /// <summary>
        /// Equality depends on id alone, so text, bean and tag are ignored. For example, two items
        /// with id 5 are equal whatever they display.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj != null && obj is ComboBoxItem)
            {
                result = ((ComboBoxItem)obj).id == id;
            }

            return result;
        }
	}
}
