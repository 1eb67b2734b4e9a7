/*
 * An empty subclass that carries exactly what K3Setting carries and nothing more.
 */
namespace QUASATOR.Model.K3Cloud.Response
{
    public class K3SettingResponse : K3Setting
    {

    }
}
