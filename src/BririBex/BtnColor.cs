namespace BririBex
{
    /// <summary>
    /// Colour of an alert button; the values are the ones RALREVANAlertVController.setBtnCoror switches on.
    /// </summary>
    public enum BtnColor
    {
        green = 0,
        red = 2,
    }
}
