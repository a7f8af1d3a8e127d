/*
 * Builds the OS environment details, locale and OS version, and a proxy for talking to the update
 * server. OSEnviromentCreater takes the locale from a registry LangID value when one is present
 * and otherwise from WinOSEnviroment, which always supplies the OS version. Proxy returns the
 * system default proxy carrying the current user's credentials.
 */
using System.Net;
using Brooklyn.AppDevKit.UpdateCheck.Enviroment;
using CommonLibrary.Models.Utilities._Registry;
using SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.CommunicationServer
{
    // 情報作成クラスが増える場合はこのソースファイルに作成クラスを作成してください
    public class OSEnviroment : IOSEnviroment
    {
        public string Locale { get; }
        public string OSVersion { get; }

        public OSEnviroment(string locale, string version)
        {
            Locale = locale;
            OSVersion = version;
        }
    }
    public class OSEnviromentCreater
    {

        public OSEnviroment Create()
        {
            var winOS = new WinOSEnviroment();
            // The registry locale wins, and `??` falls back to the Windows locale only when
            // GetLocale returns null.
            return new OSEnviroment(GetLocale() ?? winOS.Locale, winOS.OSVersion);
        }
        
        private string GetLocale()
        {
            // The `as string` cast yields null for a missing or non-string value, so either case
            // falls back.
            return
                RegistryEx.GetValue(
                    RegistryEx.RegistryKeyLocalMachine + @"\" + RegistryEx.RegistryKeySoftware
                    + RegistryEx.GetWow6432Path() + @"Rendatix\" + @"Rendatix MFL-Pro", "LangID", null) as string;
        }        
    }   
    public class Proxy
    {
        // プロキシ情報の作成
        public static IWebProxy GetDefaultWebProxy()
        {
            //既定プロキシの情報を取得
            var webProxy = WebRequest.DefaultWebProxy;

            // The credentials are set on the default proxy object itself before it is returned.
            webProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            return webProxy;
        }
    }
}
