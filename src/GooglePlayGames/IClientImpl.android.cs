/*
 * Internal platform hooks: fetch PlayerStats for a native API client pointer through a callback,
 * create a TokenClient with an optional reset, set popup Gravity on a client pointer, and build a
 * PlatformConfiguration from a PlayGamesClientConfiguration.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.Native.PInvoke;
using UnityEngine;

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

		TokenClient CreateTokenClient(bool reset);

		void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

		PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
	}
}
