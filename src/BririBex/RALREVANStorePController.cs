namespace BririBex
{
    public class RALREVANStorePController
    {
    }
}
