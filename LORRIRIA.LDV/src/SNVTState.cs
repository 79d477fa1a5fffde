/*
 * Shows a 16-bit value as its bits, written as comma-separated digits from the most significant
 * bit down.
 */
using System;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
	/// <summary>
	/// Summary description for SNVTState.
	/// </summary>
	public sealed class SNVTState : SNVTBaseUInt16
	{
		internal SNVTState( Buffer data )
			: base( data )
		{
		}

		public SNVTState()
		{
			
		}

		#region Protected Methods
		#region SNVTBaseUInt16 overrides
		protected override string GetFormattedValue()
		{
			ushort v = this.BaseValue;

			System.Text.StringBuilder sb = new System.Text.StringBuilder( 32 );

			// Each pass tests bit 15 and then shifts left. So 0x8001 prints as a 1, then fourteen
			// 0s, then a final 1, sixteen digits in all.
			for ( int i =0; i < 16; i++ )
			{
				if ( i > 0 )
					sb.Append( ',' ); 

				int b = (v & 0x8000) == 0 ? 0 : 1;

				sb.Append( b );

				v <<= 1;
			}

			return sb.ToString();
		}

		protected override void SetFormattedValue( string s )
		{
			throw new LDVException( ErrorMessage.NotImplemented );
		}
		#endregion
		#endregion

		#region Public Members
		/// <summary>
		/// Value reads and writes the same ushort that Read and Write serialize.
		/// </summary>
		[DefaultValue(VALUE_DEFAULT), Browsable(true), EditorBrowsable(EditorBrowsableState.Always), SNVTCategoryAttribute( SNVTCategory.Value )]
		public ushort Value
		{
			get { return BaseValue; }
			set { BaseValue = value; }
		}
		#endregion

		#region ObjectInfo overrides
		public override SNVTType SNVTType
		{
			get { return SNVTType.SNVT_state; }
		}

		public override byte Size { get { return SIZE; } }
		#endregion
	}
}
