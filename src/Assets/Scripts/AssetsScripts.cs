// The namespace of the game's Assets/Scripts folder, which the basic levels import; nothing of it
// is declared yet.
namespace Assets.Scripts {
}
