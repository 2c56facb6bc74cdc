namespace Ixdedex.Converter
{
    /// <summary>
    /// Marks a converter between T and Ixdedex's bytes; converters implement it with static
    /// FromBytes and GetBytes members, so it declares none.
    /// </summary>
    public interface DataConverterInterface<T>
    {
    }
}
