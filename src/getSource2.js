// Added to every page the browser opens. getSource2() gives the companies of a list page as the
// JSON of a List<Lead>.
function getSource2() {
    var leads = [];
    var companies = document.querySelectorAll('.company');
    for (var i = 0; i < companies.length; i++) {
        var company = companies[i];
        var link = company.querySelector('h4 a');
        var website = company.querySelector('.website');
        var country = company.querySelector('.country');
        leads.push({
            Href: link ? link.href : '',
            CompanyId: company.getAttribute('data-id'),
            Country: country ? country.textContent.trim() : '',
            Website: website ? website.textContent.trim() : '',
            Emails: company.querySelectorAll('.email').length
        });
    }
    return JSON.stringify(leads);
}
