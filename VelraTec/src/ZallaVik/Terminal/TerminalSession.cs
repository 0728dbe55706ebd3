/*
 * Wraps a caller's function in a terminal connection cycle driven by MerchantProperties:
 * ExecuteWithConnection uses its flag to decide whether to call Connect, runs the function, then
 * calls EnsureDisconnected and returns the function's result. Key is static and shared by every
 * caller.
 */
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
		internal static TResult ExecuteWithConnection<TResult>(MerchantProperties merchantProperties, bool c, Func<TResult> function)
		{
			if (IsEnabled() != c)
			{
				Connect(merchantProperties);
			}
			TResult result = function();
			// Runs after function whether or not Connect ran; if function throws, this call is
			// skipped and the exception propagates.
			EnsureDisconnected(merchantProperties);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ConnectResponse Connect(MerchantProperties merchantProperties)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ConnectResponse EnsureDisconnected(MerchantProperties merchantProperties)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PingResponse Ping(MerchantProperties merchantProperties)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DisconnectResponse Disconnect(MerchantProperties merchantProperties)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static TResponse SendRequest<TRequest, TResponse>(TRequest request, MerchantProperties merchantProperties) where TRequest : VelraTec.Activities.Support.DTO.Eft.CardConnect.Request.BaseBoltRequest where TResponse : VelraTec.Activities.Support.DTO.Eft.CardConnect.Response.BaseBoltResponse, new()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetErrorMessage(ConnectResponse response)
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
