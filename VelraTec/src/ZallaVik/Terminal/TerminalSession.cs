using VelraTec.Activities.Support.DTO.Eft.Bolt;
using VelraTec.Activities.Support.DTO.Eft.Bolt.Response;
using System;
using System.Runtime.CompilerServices;

namespace ZallaVik.Terminal
{
	internal static class TerminalSession
	{
		private static string keyValue;

		internal static string Key
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEnabled()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TResult ExecuteWithConnection<TResult>(MerchantProperties b, bool c, Func<TResult> e)
		{
			// Connect runs only when IsEnabled() differs from c; IsEnabled always returns true, so
			// that means only when c is false.
			if (IsEnabled() != c)
			{
				Connect(b);
			}
			TResult val = e();
			// Runs after e whether or not Connect ran; if e throws, this call is skipped and the
			// exception propagates.
			EnsureDisconnected(b);
			return val;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ConnectResponse Connect(MerchantProperties b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ConnectResponse EnsureDisconnected(MerchantProperties b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PingResponse Ping(MerchantProperties b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DisconnectResponse Disconnect(MerchantProperties b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static TResponse SendRequest<TRequest, TResponse>(TRequest request, MerchantProperties b) where TRequest : VelraTec.Activities.Support.DTO.Eft.CardConnect.Request.BaseBoltRequest where TResponse : VelraTec.Activities.Support.DTO.Eft.CardConnect.Response.BaseBoltResponse, new()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetErrorMessage(ConnectResponse b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TerminalSession()
		{
			Key = string.Empty;
		}
	}
}
