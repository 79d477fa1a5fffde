/*
 * Named gradient directions, with None first as the default zero value.
 */
namespace LORRIRIA.Controls
{
	public enum GradientType
	{
		None,
		TopBottom,
		LeftRight,
		DiagonalLeft,
		DiagonalRight,
		HorizontalCenter,
		VerticalCenter
	} ;

}
