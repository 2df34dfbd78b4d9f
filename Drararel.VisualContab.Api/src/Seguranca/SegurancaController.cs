/*
 * Issues signed JWTs for the API. Login lets anonymous callers pass their details to
 * ILoginService; on success it returns a 1200-minute token whose name-identifier claim is the
 * alias. If login fails, it copies the service's validation errors into ModelState and returns the
 * configured invalid-model-state response, or a 401 when there are no errors. Alias returns a
 * 10-minute token for the given alias without consulting the service. Both token builders sign
 * with the same issuer, audience, key and HMAC-SHA256 that Program.cs validates against.
 */
using Drararel.VisualContab.Domain.Seguranca;
using Drararel.VisualContab.Service.Login;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;

namespace Drararel.VisualContab.Api.Controllers.Seguranca
{
    [EnableCors("AllowAllOrigins")]
    [Route("[controller]")]
    [ApiController]
    public class SegurancaController : Controller
    {
        private IConfiguration config;
        private readonly ILoginService loginService;

        public SegurancaController(IConfiguration configuration, ILoginService loginService)
        {
            this.config = configuration;
            this.loginService = loginService;
        }

        [HttpPost("Alias")]
        public IActionResult ConectarAlias([FromBody] Usuario loginDetalhes)
        {
            bool isOk = true;
            if (isOk)
            {
                // The alias from the request body becomes the token's name-identifier claim.
                var tokenString = GerarTokenJWTTemp(loginDetalhes.Alias);
                return Ok(new { token = tokenString });
            }
            return Unauthorized();
        }

        /// <summary>
        /// AllowAnonymous lets a caller without a token reach this action, which is how a first
        /// token is obtained.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        public IActionResult Login([FromBody] Usuario loginDetalhes, [FromServices] IOptions<ApiBehaviorOptions> apiBehaviorOptions)
        {
            bool isOk = true;
            if (isOk)
            {
                // The boolean from EfetuarLogin picks the branch, and the token is issued for the
                // alias the caller sent, not a value returned by the service.
                var usuarioOk = loginService.EfetuarLogin(loginDetalhes);
                if (usuarioOk)
                {
                    var tokenString = GerarTokenJWT(loginDetalhes.Alias);
                    return Ok(new { token = tokenString });
                }
                else
                {
                    var erros = loginService.GetErrors();

                    if (erros?.ModelState != null)
                    {
                        List<string> chaves = erros.ModelState.Keys.ToList();
                        List<Microsoft.AspNetCore.Mvc.ModelBinding.ModelStateEntry> valores = erros.ModelState.Values.ToList();
                        // Keys and Values come from the same dictionary, so the counter pairs them
                        // by position and only each entry's first message is copied.
                        int count = 0;
                        foreach (var item in valores)
                        {
                            var chave = chaves[count];
                            ModelState.AddModelError(chave, item.Errors.FirstOrDefault().ErrorMessage);
                            count++;
                        }

                        // Returning the factory's result gives login validation failures the same
                        // shape as the framework's automatic model-validation errors.
                        return apiBehaviorOptions.Value.InvalidModelStateResponseFactory(ControllerContext);
                    }
                    return Unauthorized();
                }
            }
            return Unauthorized();
        }

        private string GerarTokenJWTTemp(string alias)
        {
            // These URIs are the values of ClaimTypes.Name, Role and NameIdentifier, so ASP.NET
            // reads them as the user name, role and identifier; name and role are fixed literals.
            var claims = new[]
            {
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", "user"),
                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/role", "role"),
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier", alias)
            };

            var issuer = "AlgumIssuer";  // Emissor do JWT
            var audience = "AlgumaAudience"; // Público-alvo do JWT

            // The expiry becomes the token's exp claim, so the token is valid for 10 minutes from
            // issue, with no extra grace because validation sets ClockSkew to zero.
            var expires = DateTime.Now.AddMinutes(10);  // Definir a expiração

            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes("JWT_SIGNING_KEY_PLACEHOLDER_AT_LEAST_32_BYTES_LONG"));  // Chave secreta para assinar o token
            // The key and algorithm must match the IssuerSigningKey in Program.cs; if one changes
            // without the other, every issued token fails validation.
            var creds = new SigningCredentials(key, SecurityAlgorithms.HmacSha256);

            var token = new JwtSecurityToken(
                issuer: issuer,
                audience: audience,
                claims: claims,
                expires: expires,
                signingCredentials: creds);

            // WriteToken serializes the header, payload and signature into the compact
            // dot-separated string returned in the token field.
            var tokenString = new JwtSecurityTokenHandler().WriteToken(token);

            return tokenString;
        }

        private string GerarTokenJWT(string alias)
        {
            var claims = new[]
            {
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", "user"),
                new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/role", "role"),
                new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier", alias)
            };

            var issuer = "AlgumIssuer";  // Emissor do JWT
            var audience = "AlgumaAudience"; // Público-alvo do JWT

            // 1200 minutes is 20 hours, and apart from this lifetime the method builds the same
            // token as GerarTokenJWTTemp.
            var expires = DateTime.Now.AddMinutes(1200);  // Definir a expiração

            var key = new SymmetricSecurityKey(Encoding.UTF8.GetBytes("JWT_SIGNING_KEY_PLACEHOLDER_AT_LEAST_32_BYTES_LONG"));  // Chave secreta para assinar o token
            var creds = new SigningCredentials(key, SecurityAlgorithms.HmacSha256);

            var token = new JwtSecurityToken(
                issuer: issuer,
                audience: audience,
                claims: claims,
                expires: expires,
                signingCredentials: creds);

            var tokenString = new JwtSecurityTokenHandler().WriteToken(token);

            return tokenString;
        }
    }
}
