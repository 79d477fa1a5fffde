/*
 * Keeps one chosen unit per units category, guarded against writes by an optional password. Lock
 * stores a SHA-1 hash of the password, and while it is set, every plain write throws. The password
 * overload unlocks, writes and locks again with the same password. Reads never need the password
 * and return 0 for a category that has no entry. Changed is raised after the locks are released,
 * and only when a write added a category or altered its value.
 */
using System;
using System.Text;
using System.Security.Cryptography;

using System.Collections.Generic;

namespace LORRIRIA.MelveNix
{
	#region Class MelveNixUnitsList
	public class MelveNixUnitsList
	{
		#region Declarations
		public class ChangedEventArgs : System.EventArgs
		{
			#region Fields
			private UnitsCategory m_category = 0;
			private Units m_units = 0;
			#endregion

			#region Constructors
			protected internal ChangedEventArgs(UnitsCategory category, Units units) 
			{
				m_category = category;
				m_units = units;
			}
			#endregion

			#region Properties
			public UnitsCategory UnitsCategory
			{ 
				get { return m_category; } 
			}
			public Units Units
			{ 
				get { return m_units; } 
			}
			#endregion
		}
		#endregion

		#region Events
		public event System.EventHandler<MelveNixUnitsList.ChangedEventArgs> Changed;
		#endregion Events

		#region Fields
		/// <summary>
		/// m_lock guards the dictionary for single reads and writes. m_setLock serialises whole set
		/// operations, including the unlock, write and relock sequence.
		/// </summary>
		private Object m_lock = new Object();
		private Object m_setLock = new Object();
		private System.Collections.Generic.Dictionary<UnitsCategory, Units> m_dictionary = new System.Collections.Generic.Dictionary<UnitsCategory, Units>(10);
		/// <summary>
		/// A null key means unlocked; otherwise it holds the password hash that Unlock compares
		/// against.
		/// </summary>
		private byte[] m_key = null;
		#endregion

		#region Constructors
		public MelveNixUnitsList() 
		{
		}
		#endregion

		#region Implementation
		private void CheckLock()
		{
			if (m_key != null) throw new AccessViolationException("The DisplayUnitsList is locked");
		}

		/// <summary>
		/// Checks run in order: locked state, then category match, so a unit from another category
		/// is rejected even while unlocked.
		/// </summary>
		private void InternalSetUnits(UnitsCategory category, Units units, ref bool changed)
		{
			CheckLock();

			if (UnitsTool.GetCategory(units) != category)
			{
				throw new UnitsException("Incompatible UnitsCategory");
			}

			lock(m_lock)
			{
				changed = false;

				// A new category counts as a change even if the units equal the placeholder 0 it
				// is first given.
				if (!m_dictionary.ContainsKey(category))
				{
					changed = true;
					m_dictionary[category] = (Units)0;
				}

				if (m_dictionary[category] != units) changed = true;
				m_dictionary[category] = units;
			}
		}
		#endregion

		#region Methods

		#region Events
		protected virtual void OnChanged(ChangedEventArgs e) 
		{
			if (Changed != null) Changed(this, e);
		}
		#endregion

		/// <summary>
		/// An absent category gives 0 rather than throwing.
		/// </summary>
		public Units GetUnits(UnitsCategory category)
		{
			Units units = 0;
            lock(m_lock)
			{
				if (m_dictionary.ContainsKey(category)) units = m_dictionary[category];
			}
			return units;
		}
		
		/// <summary>
		/// Locking an already locked list throws from CheckLock, so the password can't be replaced
		/// without unlocking first.
		/// </summary>
		public void Lock(string password)
		{
			CheckLock();

			byte[] bytes = Encoding.ASCII.GetBytes(password);
			
			SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
			m_key = sha.ComputeHash(bytes);
		}


		public void SetUnits(UnitsCategory category, Units units)
		{
			bool changed = false;
			lock (m_setLock)
			{
				InternalSetUnits(category, units, ref changed);
			}
			if (changed) OnChanged(new ChangedEventArgs(category, units));

		}
		public void SetUnits(String password, UnitsCategory category, Units units)
		{
			bool changed = false;

			lock(m_setLock)
			{
				// Check if its locked so we can restore the lock state when done.
				bool isLocked = IsLocked;

				// If its locked we must unlock it to set the new units.
				if (isLocked)	Unlock(password);

				// With a wrong password, Unlock leaves the list locked, so InternalSetUnits throws
				// from CheckLock. The finally block then skips relocking, because IsLocked is
				// still true.
				try
				{
					// Set the units.
					InternalSetUnits(category, units, ref changed);
				}
				finally
				{
					// If we were locked we must lock it now.
					if (isLocked && !IsLocked) Lock(password);
				}
			}
			if (changed) OnChanged(new ChangedEventArgs(category, units));

		}

		/// <summary>
		/// Returns true when already unlocked. Otherwise it hashes the given password and clears
		/// the key only when every byte matches the stored hash.
		/// </summary>
		public bool Unlock(string password)
		{
			if (!IsLocked) return true;

			byte[] bytes = Encoding.ASCII.GetBytes(password);
			
			SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
			byte[] key = sha.ComputeHash(bytes);
			
			// Both values are SHA-1 hashes of the same length, so this length check never rejects
			// in the shown paths.
			if (key.Length != m_key.Length) return false;
			
			for (int i = 0; i < key.Length; i++)
			{
				if (key[i] != m_key[i]) return false;
			}

			m_key = null;
			return true;
		}
		#endregion

		#region Properties
		public bool IsLocked
		{ 
			get { return (m_key != null); } 
		}

		public Units this[UnitsCategory category]
		{
			get { return GetUnits(category); }
			set { SetUnits(category, value); }
		}
		/// <summary>
		/// The key is the category of the given units; the setter still throws if the assigned
		/// value belongs to a different category.
		/// </summary>
		public Units this[Units units]
		{
			get { return GetUnits(UnitsTool.GetCategory(units)); }
			set { SetUnits(UnitsTool.GetCategory(units), value); }
		}

		#endregion
	}
	#endregion
}
