/*
 * Pairs a display name with a value, either generic or object-typed, and exposes both read-only so
 * a ComboBox can bind to Name and Value; the protected setters let subclasses change either.
 */
namespace LORRIRIA
{
	public class NameValueBase<T>
	{
		#region Fields

		private string m_name;
		private T m_value;

		#endregion
		#region Constructor

		protected NameValueBase(string name, T value)
		{
			m_name = name;
			m_value = value;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Lists and combo boxes that have no DisplayMember show this text.
		/// </summary>
		public override string ToString()
		{
			return m_name;
		}
		protected string GetName()
		{
			return m_name;
		}
		protected T GetValue()
		{
			return m_value;
		}
		protected void SetName(string name)
		{
			m_name = name;
		}
		protected void SetValue(T value)
		{
			m_value = value;
		}

		#endregion
	}

	public class NameValue<T> : NameValueBase<T>
	{
		#region Constructors

		public NameValue(string name, T value)
			: base(name, value)
		{
		}

		#endregion

		#region Properties
		#region string Name

		public string Name
		{
			get { return GetName(); }
		}

		#endregion
		#region T Value

		public T Value
		{
			get { return GetValue(); }
		}

		#endregion
		#endregion
	}

	/// <summary>
	/// Non-generic form that holds any object as its value, with the same read-only Name and Value
	/// as the generic class.
	/// </summary>
	public class NameValue : NameValueBase<object>
	{
		#region Constructors

		public NameValue(string name, object value)
			: base(name, value)
		{
		}

		#endregion

		#region Properties
		#region string Name

		public string Name
		{
			get { return GetName(); }
		}

		#endregion
		#region object Value

		public object Value
		{
			get { return GetValue(); }
		}

		#endregion
		#endregion
	}
}
