/*
 * Gives one model's details by its section name, or lists every model.
 */
using System.Collections.Generic;

namespace SoftwareUpdateNotification.Models.Devices._ModelInformation._ModelInformationCreater
{
    public interface IModelInformationCreater
    {
        ModelInformation Get(string sectionName);

        IEnumerable<ModelInformation> Enumrate();
    }
}
