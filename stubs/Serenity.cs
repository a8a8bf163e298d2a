// Stand-in for Serenity.Services (not served here): the save request that the lead API takes.
namespace Serenity.Services
{
    public class SaveRequest<TEntity>
    {
        public TEntity Entity { get; set; }
        public object EntityId { get; set; }
        public string Method { get; set; }
    }
}
