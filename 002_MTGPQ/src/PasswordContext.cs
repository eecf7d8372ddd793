using Lorrorio.Unity.PresentationManager;

// The context of the password screen's scene (a build that requires a password asks it first): present while the screen asks for the PIN
public class PasswordContext : PresentationStateContext
{
}
