// The order window's parts import these namespaces; none of their types is used, so they are
// declared empty here.
namespace RaldeVik.DAO.reportDAO { }
namespace RaldeVik.DAO.stockDAO { }
namespace RaldeVik.DAO.jobDAO { }
namespace RaldeVik.DAO.customerDAO { }
namespace RaldeVik.DAO.jobcardDAO { }
namespace RaldeVik.Dialog { }
namespace RaldeVik.Dialog.Quotes { }
namespace RaldeVik.Dialog.Client { }
namespace RaldeVik.Logic { }
namespace RaldeVik.Css { }
namespace RaldeVik.Compentencies { }
