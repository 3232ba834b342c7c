/*
 * Contract for modules that are told to enable or disable their buttons.
 */
namespace ObroVik.AddIns.Common {
    public interface IModule {
        void EnableButtons(bool enable);
    }
}
