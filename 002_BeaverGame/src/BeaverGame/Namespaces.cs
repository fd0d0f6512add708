// Namespaces of the Glue project that the generated entities import (WallBorder.Generated.cs,
// WoodpeckerEntity.Generated.cs); none of their types is used.
namespace BeaverGame.Converters { }
namespace BeaverGame.AiCategorySpace { }
namespace BeaverGame.Factories { }
namespace BeaverGame.ParentEntities { }
namespace BeaverGame.DataTypes { }
