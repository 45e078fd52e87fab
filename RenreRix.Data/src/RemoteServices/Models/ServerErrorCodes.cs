namespace RenreRix.Data.RemoteServices.Models
{
    public enum ServerErrorCodes
    {
        /// <summary>
        /// Undefined is the zero value and is the default when no code is given.
        /// </summary>
        Undefined,
        /// <summary>
        /// Exception on the API/back-end side
        /// </summary>
        UnhandledException,
        /// <summary>
        /// The token is lost, expired etc. Relogin required.
        /// </summary>
        GraphUserNotExist,
    }
}
