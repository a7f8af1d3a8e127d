/*
 * Registers any IDisposable with a LivetCompositeDisposable through extension syntax, so it is
 * disposed along with that collection.
 */
using Livet;
using System;

namespace SoftwareUpdateNotification.ViewModels.Helper
{
	public static class DisposableHelper
	{
		public static void AddTo(this IDisposable self, LivetCompositeDisposable compositeDisposable)
		{
			compositeDisposable.Add(self);
		}
	}
}
