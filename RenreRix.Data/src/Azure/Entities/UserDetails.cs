using Microsoft.WindowsAzure.Storage.Table;

namespace RenreRix.Data.Azure.Entities
{
    /// <summary>
    /// The user's profile; RowKey is the user id. The app receives and sends it as JSON.
    /// </summary>
    public class UserDetails : TableEntity
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Company { get; set; }

        public string Phone { get; set; }
    }
}
