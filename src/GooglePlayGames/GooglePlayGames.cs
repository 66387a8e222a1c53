/*
 * Declares internal contracts for a platform-specific Play Games client, a progress reporting
 * delegate, and a token client that yields id token, email and access token.
 */
using System;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{

    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        /// <summary>
        /// The stats come back through the callback together with a status code, not as a return
        /// value.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr,
        Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats>

                                   callback);
        /// <summary>
        /// Returns a token client for the given player; reset is passed along to the
        /// implementation.
        /// </summary>
        TokenClient CreateTokenClient(string playerId, bool reset);

    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    internal interface TokenClient
    {
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);
        #region Rationale support
        void SetRationale(string rationale);
        #endregion

        string GetEmail();
       
        /// <summary>
        /// Asynchronous overload delivering a status code together with the email string.
        /// </summary>
        void GetEmail(Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);

        string GetAccessToken();
      
    }
}
