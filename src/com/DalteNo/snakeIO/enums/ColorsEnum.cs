namespace Assets.com.DalteNo.snakeIO.enums
{
    /// <summary>
    /// Main colour of a ground skin and of a snake skin; an AI snake whose skin colour equals the
    /// ground's would blend in, so it is re-skinned. None turns the check off.
    /// </summary>
    public enum ColorsEnum
    {
        None,
        White,
        Black,
        Grey,
        Green,
        Blue
    }
}
