/*
 * Enumerates three RGB kinds, Terra, Terraform and Gamma, valued zero to two.
 */
namespace X.Projects.GWP
{
    public enum RGBType
    {
        Terra = 0, Terraform = 1, Gamma = 2
    }
}
