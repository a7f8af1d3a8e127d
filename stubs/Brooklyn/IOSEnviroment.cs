// Stand-in for the maker's update check kit's OS environment type, which cannot be had here.
namespace Brooklyn.AppDevKit.UpdateCheck.Enviroment
{
    public interface IOSEnviroment
    {
        string Locale { get; }

        string OSVersion { get; }
    }
}
