/*
 * Bundles a device's driver, model and application information into one read-only object: the
 * constructor stores the three references as given, and FriendlyName reads through to the driver
 * information each time it is accessed.
 */
using System.Collections.Generic;
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices._ModelInformation;
using SoftwareUpdateNotification.Models.Devices._ApplicationInformation;

namespace SoftwareUpdateNotification.Models.Devices
{
	public class Device
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="driverInformation">ドライバー情報</param>
		/// <param name="modelInformation">機種情報</param>
		/// <param name="applicationInformationList">アプリケーション情報リスト</param>
		public Device(DriverInformation driverInformation, ModelInformation modelInformation, IEnumerable<ApplicationInformation> applicationInformationList)
		{
			DriverInfo = driverInformation;
			ModelInfo = modelInformation;
			ApplicationInformationList = applicationInformationList;
		}

		/// <summary>
		/// This reads DriverInfo on every access, so a null driverInformation is not rejected by
		/// the constructor and only throws when this property is read.
		/// </summary>
		public string FriendlyName => DriverInfo.FriendlyName;

		public IEnumerable<ApplicationInformation> ApplicationInformationList { get; }

		/// <summary>
		/// ドライバ情報
		/// </summary>
		public DriverInformation DriverInfo { get; }

		/// <summary>
		/// 機種情報
		/// </summary>
		public ModelInformation ModelInfo { get; }
	}
}
