// Stand-in for Volo.Abp.Guids, which NuGet here does not serve.
namespace Volo.Abp.Guids
{
    public interface IGuidGenerator
    {
        Guid Create();
    }

    /// <summary>Makes a new random guid each time.</summary>
    public class SimpleGuidGenerator : IGuidGenerator
    {
        public static SimpleGuidGenerator Instance { get; } = new();

        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}
