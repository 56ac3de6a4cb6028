/*
 * Clock1 to Clock12 take values 0 to 11, so Clock n is n minus 1; Hello is 12.
 */
namespace FendeNor.Amy.CoreUI.Scripts.Tutorial
{
    public enum AmyTutorialWay
    {
        Clock1,
        Clock2,
        Clock3,
        Clock4,
        Clock5,
        Clock6,
        Clock7,
        Clock8,
        Clock9,
        Clock10,
        Clock11,
        Clock12,
        Hello
    }
}
