/*
 * Entity position as a latitude and longitude pair of doubles.
 */
namespace RenreRix.Data.Entities
{
    public interface ILocationEntity
    {
        double Lat { get; set; }
        double Lon { get; set; }
    }
}
