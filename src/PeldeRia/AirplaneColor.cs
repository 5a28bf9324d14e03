/*
 * Four player colors plus Null, which the login scene gives the hero.
 */
namespace PeldeRia
{
    public enum AirplaneColor
    {
        Red,
        Yellow,
        Blue,
        Green,
        Null
    }
}
