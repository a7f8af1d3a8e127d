/*
 * Exception type carrying no message or inner exception, created only without arguments.
 */
using System;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.Exception_
{
    public class DualBootException:Exception
    {
        public DualBootException() : base()
        {
        }
    }
}
