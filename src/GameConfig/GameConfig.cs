// Only named by a using line (DayTaskItem); it holds nothing.
namespace GameConfig
{
}
