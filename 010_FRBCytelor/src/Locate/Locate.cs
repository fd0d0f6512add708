// The namespace the boss file imports; it holds no type.
namespace FRBCytelor.Locate
{
}
