/*
 * Holds one person's contact and employment details as strings, all set by a single constructor
 * that stores each argument unchanged and also builds three combined values: full name, address
 * and city-state place.
 */
namespace PhoenixSQL.Model
{
    class temp
    {
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Place { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ComPany { get; set; }
        public string EmpID { get; set; }
        public string EmailID { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Zip { get; set; }
        public string Title { get; set; }
        public string HireDate { get; set; }
        public string Mobile { get; set; }
        public string SMS { get; set; }
        public string Country { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// The combined properties are computed only here, so later changing FirstName, Add1 or
        /// City through a setter leaves Name, Address and Place holding the old text.
        /// </summary>
        public temp(string fname, string lname, string add1, string add2, string city, string state,
            string cmpny, string empid, string emailid, string phone, string fax, string zip, string title,
            string hiredate, string mobile, string sms, string country, string username)
        {
            // C# concatenation treats a null part as empty, so a null fname with lname "Smith"
            // gives " Smith" rather than throwing.
            this.Name = fname + " " + lname;
            this.FirstName = fname;
            this.LastName = lname;
            // No space follows the comma, so "12 Main St" and "Apt 4" give "12 Main St,Apt 4", and
            // an empty add2 leaves a trailing comma.
            this.Address = add1 + "," + add2;
            this.Add1 = add1;
            this.Add2 = add2;
            // Joined the same way as Address, so "Austin" and "TX" give "Austin,TX".
            this.Place = city + "," + state;
            this.City = city;
            this.State = state;
            this.ComPany = cmpny;
            this.EmpID = empid;
            this.EmailID = emailid;
            this.Phone = phone;
            this.Fax = fax;
            this.Zip = zip;
            this.Title = title;
            // The hire date is kept as the caller's text and is never parsed or checked as a date.
            this.HireDate = hiredate;
            this.Mobile = mobile;
            this.SMS = sms;
            this.Country = country;
            this.UserName = username;
        }
    }
}
