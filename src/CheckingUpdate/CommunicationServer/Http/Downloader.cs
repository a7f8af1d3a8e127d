/*
 * Declares an internal Downloader class that has no members.
 */
namespace SoftwareUpdateNotification.Models.CheckingUpdate.CommunicationServer.Http
{
    class Downloader
    {
    }
}
