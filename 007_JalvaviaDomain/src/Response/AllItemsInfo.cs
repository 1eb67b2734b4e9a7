namespace Jalvavia.Domain.Response
{
}
