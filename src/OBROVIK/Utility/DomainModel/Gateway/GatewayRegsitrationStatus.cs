/*
 * Gateway registration states: REGISTERED is 0, NOT_REGISTERED 1.
 */
namespace OBROVIK.Utility.DomainModel.Gateway
{
    public enum GatewayRegsitrationStatus
    {
        REGISTERED,
        NOT_REGISTERED
    }

}
