using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using LORRIRIA.Classes;

namespace LORRIRIA.MelveNix
{
	/// <summary>
	/// Holds one display unit per category. Once locked, any unit change that doesn't go through
	/// the password overload throws.
	/// </summary>
	public class MelveNixUnitsList
	{
		public class ChangedEventArgs: EventArgs
		{
			private UnitsCategory m_category = (UnitsCategory)0;
			private Units m_units = (Units)0;

			protected internal ChangedEventArgs(UnitsCategory category, Units units)
			{
				m_category = category;
				m_units = units;
			}

			public UnitsCategory UnitsCategory
			{
				get{return m_category;}
			}

			public Units Units
			{
				get{return m_units;}
			}
		}
		public event EventHandler<ChangedEventArgs> Changed;

		private object m_lock = new object();
		private object m_setLock = new object();

		/// <summary>
		/// At most one units value per category; a category that was never set reads back as
		/// (Units)0.
		/// </summary>
		private Dictionary<UnitsCategory,Units> m_dictionary =
			new Dictionary<UnitsCategory,Units>(10);

		/// <summary>
		/// Lock and Unlock
		/// First, call the Lock function. Calling it again while the list
		/// is locked throws an exception.
		/// Unlock requires the same argument (using ASCII text encoding)
		/// It will return true if the list is unlocked, false if the
		/// wrong password is supplied.
		/// </summary>
		private byte[] m_key = null;

		public MelveNixUnitsList()
		{
		}

		/// <summary>
		/// Locked means m_key holds the hash of the lock password.
		/// </summary>
		private void CheckLock()
		{
			if(m_key != null)throw new AccessViolationException("The DisplayUnitsList is locked");
		}

		private void InternalSetUnits(UnitsCategory category, Units units, ref bool changed)
		{
			CheckLock();

			// Rejects a unit whose category differs from the key it is being stored under, before
			// the dictionary is touched.
			if(UnitsTool.GetCategory(units)!=category)
			{
				throw new UnitsException("Incompatible UnitsCategory");
			}

			lock(m_lock)
			{
				changed = false;

				// The first set for a category always counts as a change, even when the value is
				// (Units)0.
				if(!m_dictionary.ContainsKey(category))
				{
					changed = true;
					m_dictionary[category] = (Units)0;
				}

				if(m_dictionary[category]!=units)changed = true;

				m_dictionary[category] = units;
			}
		}

		protected virtual void OnChanged(ChangedEventArgs e)
		{
			if(Changed!=null)Changed(this, e);
		}

		public Units GetUnits(UnitsCategory category)
		{
			Units units = (Units)0;

			lock(m_lock)
			{
				if(m_dictionary.ContainsKey(category))units = m_dictionary[category];
			}

			return units;
		}
		/// <summary>
		/// This must be called only once before drawing the form. An exception
		/// will be thrown if the list is already locked.
		/// </summary>
		/// <param name="password"></param>
		public void Lock(string password)
		{
			CheckLock();

			// ASCII encoding turns non-ASCII characters into '?', so passwords that differ only in
			// such characters hash the same.
			byte[] encoded = Encoding.ASCII.GetBytes(password);
			SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
			m_key = sha1.ComputeHash(encoded);
		}

		public void SetUnits(UnitsCategory category, Units units)
		{
			bool changed = false;
			// m_setLock is held across the whole unlock/set/relock sequence so two setters can't
			// interleave.
			lock(m_setLock)
			{
				InternalSetUnits(category, units, ref changed);
			}
			// Changed is raised outside both locks, and only when the stored value actually
			// differed.
			if(changed)OnChanged(new ChangedEventArgs(category, units));
		}

		public void SetUnits(string password, UnitsCategory category, Units units)
		{
			bool changed = false;

			lock(m_setLock)
			{
				// If Unlock fails, the list stays locked and InternalSetUnits throws, so the
				// relock below is never reached.
				bool locked = IsLocked;
				if(locked)Unlock(password);
				try
				{
					InternalSetUnits(category, units, ref changed);
				}
				finally
				{
					if(locked && !IsLocked)Lock(password);
				}
			}
			if(changed)OnChanged(new ChangedEventArgs(category, units));
		}
		/// <summary>
		/// Only unlocks the list if the same password that was used to lock is passed.
		/// Returns false if the password is wrong.
		/// </summary>
		/// <param name="password"></param>
		/// <returns></returns>
		public bool Unlock(string password)
		{
			// Calling Unlock on a list that isn't locked succeeds with any password.
			if(!IsLocked)return true;

			byte[] encoded = Encoding.ASCII.GetBytes(password);
			SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
			byte[] key = sha1.ComputeHash(encoded);
			// Compares the two hashes byte by byte; one mismatch leaves the key in place.
			if(key.Length != m_key.Length)return false;
			for(int i=0; i<key.Length; i++)
			{
				if(key[i]!=m_key[i])return false;
			}
			m_key = null;
			return true;
		}

		/// <summary>
		/// Use this after calling the Unlock function successfully.
		/// </summary>
		public bool IsLocked
		{
			get{ return m_key != null;}
		}

		public Units this[UnitsCategory category]
		{
			get{return GetUnits(category);}
			set{SetUnits(category, value);}
		}

		/// <summary>
		/// The category is taken from the units value itself, so the argument and the value must
		/// share a category.
		/// </summary>
		public Units this[Units units]
		{
			get{return GetUnits(UnitsTool.GetCategory(units));}
			set{SetUnits(UnitsTool.GetCategory(units), value);}
		}
	}
}
