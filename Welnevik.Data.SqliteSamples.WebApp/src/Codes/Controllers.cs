/*
 * Serves the sample's employee, customer, product and order pages. Each nested Action receives its
 * filter properties from the request, ANDs a condition onto an Expression for each filter that is
 * set, and stores the query results in its bound lists before calling base.OnExecute. The paged
 * actions set DataPage.PageSize to 10, count the matching rows into RecordCount, and then fetch
 * one page through a Region, while UrlParams collects the filter values. Products and Orders route
 * their caller-supplied sort text through GetOrderBy, the one shared static helper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Welnevik.Core;
using Welnevik.Web;
using System;
using Welnevik.Service;
using Welnevik.Service.Binders;
using Welnevik.Data.Mappings;
using Welnevik.Data.SqliteSamples.Modules;
using Welnevik.Data.SqliteSamples.WebApp.Codes.Filters;
using Action = Welnevik.Web.Action;

namespace Welnevik.Data.SqliteSamples.WebApp.Codes
{
    [Controller("/"), SetConnection]
    public class Controllers
    {
        /// <summary>
        /// Matches a comma-separated list of sort terms. Each term is a column, with an optional
        /// table prefix and dot, and may end with asc or desc. A name is either letters, digits and
        /// underscores not starting with a digit, or a bracketed name that may also hold spaces.
        /// Case is ignored and the whole string must match: "p.unitPrice desc, [Product Name]"
        /// passes, while "unitPrice; x" fails on the semicolon.
        /// </summary>
        private static readonly Regex OrderByPattern = new Regex(
            @"^\s*(?:(?:\[[A-Za-z_][A-Za-z0-9_ ]*\]|[A-Za-z_][A-Za-z0-9_]*)\.)?(?:\[[A-Za-z_][A-Za-z0-9_ ]*\]|[A-Za-z_][A-Za-z0-9_]*)(?:\s+(?:asc|desc))?" +
            @"(?:\s*,\s*(?:(?:\[[A-Za-z_][A-Za-z0-9_ ]*\]|[A-Za-z_][A-Za-z0-9_]*)\.)?(?:\[[A-Za-z_][A-Za-z0-9_ ]*\]|[A-Za-z_][A-Za-z0-9_]*)(?:\s+(?:asc|desc))?)*\s*$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// Null or empty input is returned unchanged, text that matches OrderByPattern is returned
        /// as is, and anything else becomes null. For example, "unitPrice DESC" comes back whole,
        /// while "unitPrice)" yields null, so null is passed as the order.
        /// </summary>
        private static string GetOrderBy(string orderField)
        {
            if (string.IsNullOrEmpty(orderField))
                return orderField;
            return OrderByPattern.IsMatch(orderField) ? orderField : null;
        }

        //================================================
        //雇员管理
        //================================================
        public class Employees : Action
        {
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string City { get; set; }
            public string Region { get; set; }
            [Bind(Fungible = typeof(List<Employee>))]
            public IList<Employee> Records { get; set; }
            [Bind(Fungible = typeof(List<EmployeeCity>))]
            public IList<EmployeeCity> Citys { get; set; }
            [Bind(Fungible = typeof(List<EmployeeRegion>))]
            public IList<EmployeeRegion> Regions { get; set; }

            protected override void OnExecute()
            {
                // The lookup lists are read with a fresh, empty Expression, so the filters built
                // below do not affect them.
                Citys = new Expression().List<EmployeeCity>();
                Regions = new Expression().List<EmployeeRegion>();

                Expression exp = new Expression();

                // Names use a prefix match, so FirstName "An" becomes Like "An%". City and Region
                // must match exactly. With no field set, exp stays a bare new Expression, the same
                // form used above for the full lookup lists.
                if (!string.IsNullOrEmpty(FirstName))
                    exp &= Employee.firstName.Like(FirstName + "%");
                if (!string.IsNullOrEmpty(LastName))
                    exp &= Employee.lastName.Like(LastName + "%");
                if (!string.IsNullOrEmpty(City))
                    exp &= Employee.city == City;
                if (!string.IsNullOrEmpty(Region))
                    exp &= Employee.region == Region;

                Records = exp.List<Employee>();

                base.OnExecute();
            }
        }

        //================================================
        //雇员编辑 - 添加雇员/编辑雇员
        //================================================
        public class EmployeeEditor : Action
        {
            public string ID { get; set; }
            public Employee Data { get; set; }

            protected override void OnExecute()
            {
                // On Load, Data is fetched by ID and replaced with a new Employee when no row is
                // found, so a lookup miss never leaves it null. With no ID, Data is left as the
                // binder set it.
                if (ActionType == ActionType.Load)
                {
                    if (!string.IsNullOrEmpty(ID))
                    {
                        Data = DBContext.Load<Employee>(ID);
                        if (Data == null) Data = new Employee();
                    }
                }
                else
                {
                    //注意：如果是更新操作必须手动标记更新情况
                    if (!string.IsNullOrEmpty(ID))
                    {
                        // The route ID is copied into the key before the entity is marked loaded.
                        // Without an ID neither step runs, so Data is saved in whatever state the
                        // binder left it.
                        Data.EmployeeID = ID;
                        Data.EntityState._Loaded = true;
                    }
                    
                    DBContext.Save(Data);
                    
                    // After saving, the user is sent back to the employee list instead of the
                    // editor.
                    Result = new RedirectResult("employees.aspx");
                }

                base.OnExecute();
            }
        }

        //================================================
        //客户管理
        //================================================
        public class Customers : Action
        {
            public string CompanyName { get; set; }
            public string City { get; set; }
            public string Region { get; set; }
            public string Country { get; set; }
            public DataPage DataPage { get; set; }
            public UrlParams UrlParams { get; set; }
            [Bind(Fungible = typeof(List<CustomerCity>))]
            public IList<CustomerCity> Citys { get; set; }
            [Bind(Fungible = typeof(List<CustomerCountry>))]
            public IList<CustomerCountry> Countrys { get; set; }
            [Bind(Fungible = typeof(List<CustomerRegion>))]
            public IList<CustomerRegion> Regions { get; set; }
            [Bind(Fungible = typeof(List<Customer>))]
            public IList<Customer> Records { get; set; }

            protected override void OnExecute()
            {
                Citys = new Expression().List<CustomerCity>();
                Regions = new Expression().List<CustomerRegion>();
                Countrys = new Expression().List<CustomerCountry>();
                // PageSize must be set before the Region below is built from it.
                DataPage.PageSize = 10;

                // Every filter value is added to UrlParams, even an empty one, whereas Products
                // and Orders add only the filters that are set.
                UrlParams.Add("companyname", CompanyName);
                UrlParams.Add("city", City);
                UrlParams.Add("region", Region);
                UrlParams.Add("country", Country);

                Expression exp = new Expression();

                // Company name is a prefix match, while city, region and country must match
                // exactly.
                if (!string.IsNullOrEmpty(CompanyName))
                    exp &= Customer.companyName.Like(CompanyName + "%");
                if (!string.IsNullOrEmpty(City))
                    exp &= Customer.city == City;
                if (!string.IsNullOrEmpty(Region))
                    exp &= Customer.region == Region;
                if (!string.IsNullOrEmpty(Country))
                    exp &= Customer.country == Country;

                // The total and the page come from the same expression. Region selects page
                // PageIndex of PageSize rows.
                DataPage.RecordCount = exp.Count<Customer>();
                Records = exp.List<Customer>(new Region(DataPage.PageIndex, DataPage.PageSize));

                base.OnExecute();
            }
        }

        //================================================
        //产品管理
        //================================================
        public class Products : Action
        {
            public string ProductName { get; set; }
            public decimal? PriceFrom { get; set; }
            public decimal? PriceTo { get; set; }
            public DataPage DataPage { get; set; }
            public UrlParams UrlParams { get; set; }
            [Bind(Fungible = typeof(List<Product>))]
            public IList<Product> Records { get; set; }

            public string OrderField { get; set; }

            protected override void OnExecute()
            {
                Expression exp = new Expression();

                // ProductName is tested only for null, not for empty. An empty string therefore
                // still adds Like "%" and a productname parameter.
                if (ProductName != null)
                {
                    exp &= Product.productName.Like(ProductName + "%");
                    UrlParams.Add("productname", ProductName);
                }
                if (PriceFrom != null)
                {
                    // Both price bounds are inclusive and independent, so PriceFrom 10 with no
                    // PriceTo keeps every product priced 10 or more.
                    exp &= Product.unitPrice >= PriceFrom;
                    UrlParams.Add("pricefrom", PriceFrom.ToString());
                }
                if (PriceTo != null)
                {
                    exp &= Product.unitPrice <= PriceTo;
                    UrlParams.Add("priceTo", PriceTo.ToString());
                }

                DataPage.PageSize = 10;
                DataPage.RecordCount = exp.Count<Product>();
                // A sort value that fails GetOrderBy's pattern reaches List as null.
                Records = exp.List<Product>(new Region(DataPage.PageIndex, DataPage.PageSize), GetOrderBy(OrderField));

                base.OnExecute();
            }
        }

        //================================================
        //订单管理
        //================================================
        public class Orders : Action
        {
            public string EmployeeID { get; set; }
            public string CustomerID { get; set; }
            public DateTime? OrderDateFrom { get; set; }
            public DateTime? OrderDateTo { get; set; }
            public DateTime? RequiredDateFrom { get; set; }
            public DateTime? RequiredDateTo { get; set; }
            public string OrderField { get; set; }
            [Bind(Fungible = typeof(List<Employee>))]
            public IList<Employee> Employees { get; set; }
            [Bind(Fungible = typeof(List<Customer>))]
            public IList<Customer> Customers { get; set; }
            [Bind(Fungible = typeof(List<OrderView>))]
            public IList<OrderView> Records { get; set; }
            public DataPage DataPage { get; set; }
            public UrlParams UrlParams { get; set; }

            protected override void OnExecute()
            {
                Expression exp = new Expression();

                // The employee and customer lists are read while exp is still empty, so they hold
                // every row. Moving these calls below the conditions would filter them by the
                // order criteria.
                Employees = exp.List<Employee>();
                Customers = exp.List<Customer>();

                if (!string.IsNullOrEmpty(EmployeeID))
                {
                    exp &= Order.employeeID.At("orders") == EmployeeID;
                    UrlParams.Add("employeeid", EmployeeID);
                }
                if (!string.IsNullOrEmpty(CustomerID))
                {
                    exp &= Order.customerID.At("customers") == CustomerID;
                    UrlParams.Add("customerid", CustomerID);
                }
                // Date bounds are inclusive. OrderDateFrom alone keeps orders on or after that
                // date. Each value goes into UrlParams as DateTime.ToString text, which follows
                // the current culture.
                if (OrderDateFrom != null)
                {
                    exp &= Order.orderDate >= OrderDateFrom;
                    UrlParams.Add("OrderDateFrom", OrderDateFrom.ToString());
                }
                if (OrderDateTo != null)
                {
                    exp &= Order.orderDate <= OrderDateTo;
                    UrlParams.Add("OrderDateTo", OrderDateTo.ToString());
                }
                if (RequiredDateFrom != null)
                {
                    exp &= Order.requiredDate >= RequiredDateFrom;
                    UrlParams.Add("RequiredDateFrom", RequiredDateFrom.ToString());
                }
                if (RequiredDateTo != null)
                {
                    exp &= Order.requiredDate <= RequiredDateTo;
                    UrlParams.Add("RequiredDateTo", RequiredDateTo.ToString());
                }

                DataPage.PageSize = 10;
                // The count and the page both run over OrderView with the same expression, and the
                // page is ordered by the checked OrderField.
                DataPage.RecordCount = exp.Count<OrderView>();
                Records = exp.List<OrderView>(new Region(DataPage.PageIndex, DataPage.PageSize), GetOrderBy(OrderField));

                base.OnExecute();
            }
        }

        //================================================
        //订单详细
        //================================================
        public class OrderDetail : Action
        {
            public string OrderID { get; set; }
            public OrderView Record { get; set; }
            [Bind(Fungible = typeof(List<OrderDetailView>))]
            public IList<OrderDetailView> Details { get; set; }

            protected override void OnExecute()
            {
                // When ListFirst yields null, an empty OrderView is used instead, so Record is
                // never null.
                Record = (Order.orderID == OrderID).ListFirst<OrderView>();
                if (Record == null) Record = new OrderView();

                // Modules.OrderDetail is written in full because, inside Controllers, the name
                // OrderDetail resolves to this nested action class.
                Details = (Modules.OrderDetail.orderID == OrderID).List<OrderDetailView>();

                base.OnExecute();
            }
        }
    }
}
