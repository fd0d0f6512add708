// Namespaces that the screens and root files import; they hold no types of their own here.
namespace DraggoFury.AI { }
namespace DraggoFury.AnimationComponent { }
namespace DraggoFury.Collision { }
namespace DraggoFury.CollisionComponent { }
namespace DraggoFury.Components { }
namespace DraggoFury.Darta { }
namespace DraggoFury.Factories { }
namespace DraggoFury.Level { }
namespace DraggoFury.LoadingComponent { }
namespace DraggoFury.Reflection { }
namespace DraggoFury.Style { }
namespace DraggoFury.Tilemap { }
namespace DraggoFury.Tower { }
namespace DraggoFury.WeaponComponent { }
