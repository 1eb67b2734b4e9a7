/*
 * An empty class: it declares no members and carries no data.
 */
namespace Jalvavia.Domain.Response
{
    public class JsonResponse
    {
    }
}
