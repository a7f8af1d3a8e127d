/*
 * Defines the three outcomes of checking one piece of software and the record that carries that
 * outcome. The record is built only through its factory methods. An update carries the update tool
 * URL and the new version, while Latest and Error leave both null.
 */
namespace SoftwareUpdateNotification.Models.CheckingUpdate.Software
{
    public enum UpdateCheckState
    {
      /// <summary>
      /// アップデートが存在する
      /// </summary>
      ExistUpdate,

      /// <summary>
      /// 最新のアップデートを持っている
      /// </summary>
      Latest,

      /// <summary>
      /// 错误が発生している
      /// </summary>
      Error
    }

    public class UpdateInformation
    {
        public UpdateCheckState UpateCheckState { get; }

        public string UpdateToolURL { get; }

        public string NewVersion { get; }

        /// <summary>
        /// Only this factory sets UpdateToolURL and NewVersion, so readers should check the state
        /// first.
        /// </summary>
        public static UpdateInformation CreateExistUpdate(string updateToolURL, string newVersion)
        {
            return new UpdateInformation(UpdateCheckState.ExistUpdate, updateToolURL, newVersion);
        }

        public static UpdateInformation CreateLatest()
        {
            return new UpdateInformation(UpdateCheckState.Latest, null, null);
        }

        public static UpdateInformation CreateError()
        {
            return new UpdateInformation(UpdateCheckState.Error, null, null);
        }


        private UpdateInformation(UpdateCheckState upateCheckState,string updateToolURL,string newVersion)
        {
            this.UpateCheckState = upateCheckState;
            this.UpdateToolURL = updateToolURL;
            this.NewVersion = newVersion;
        }
    }
}
