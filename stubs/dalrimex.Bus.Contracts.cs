// Stand-in for the package dalrimex.Bus.Contracts, which no registry serves: only the members that
// solneVik.Permissions implements.
namespace dalrimex.Bus.Contracts;

/// <summary>A bus message that carries a list of items.</summary>
public interface IDataMessage<TData>
{
    IList<TData> Data { get; set; }
}
