namespace EvnoRio
{
    internal class ProjectInstaller
    {
        public ProjectInstaller()
        {
        }
    }
}
