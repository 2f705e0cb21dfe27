/*
 * Declares four members: Init, Clean, and a pair that adds to and reads an int version.
 */
namespace Moba.MeshMap
{
    public interface GlobalDOInterface
    {
        void Init();
        void AddGlobalDOVersion();
        int GetCurrentGlobalDOVersion();
        void Clean();
    }
}
