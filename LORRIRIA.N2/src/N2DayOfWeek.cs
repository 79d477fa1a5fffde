/*
 * Days numbered from Sunday = 1 to Saturday = 7, with Holiday as 8.
 */
namespace LORRIRIA.N2
{
    public enum N2DayOfWeek : byte
    {
        Sunday = 1,
        Monday,
        Tuesday,
        Wednesday,
        Thursady,
        Friday,
        Saturday,
        Holiday
    }
}
