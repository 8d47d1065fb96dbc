/*
 * Carries a value with a presence flag; Empty holds false with the default value.
 */
namespace solneVik.Permissions.Infrastructure.Implementations;

public sealed record Optional<TType>(bool IsPresent, TType Value)
{
    public static Optional<TType> Empty => new Optional<TType>(false, default!);
}
