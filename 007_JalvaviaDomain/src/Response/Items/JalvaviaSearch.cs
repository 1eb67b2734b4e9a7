namespace Jalvavia.Domain.Response.Items
{
}
