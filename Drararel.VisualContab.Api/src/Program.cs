/*
 * Configures and starts the web API host. Kestrel listens on every interface on two ports read
 * from configuration: one uses TLS with a .pfx certificate and the other is plain. The code then
 * registers the Firebird-backed EntitiesContext, the application services, controllers, Swagger
 * with a Bearer scheme, an open CORS policy, AutoMapper and JWT bearer validation. After the
 * build, requests pass through CORS, Swagger, HTTPS redirection, authentication and authorization
 * before reaching the controllers. A static helper receives the IHttpContextAccessor before the
 * app starts running.
 */
using System.Text;
using AutoMapper;
using Drararel.Framework.Core.Convert;
using Drararel.Framework.Core.Helpers;
using Drararel.VisualContab.DataAccess.Context;
using FirebirdSql.EntityFrameworkCore.Firebird;
using Drararel.VisualContab.Services.Mapper;
using Drararel.VisualContab.Services.Settings;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using Microsoft.OpenApi.Models;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;

internal class Program
{
    private static void Main(string[] args)
    {
        const string MyAllowSpecificOrigins = "AllowAllOrigins";
        var builder = WebApplication.CreateBuilder(args);

        builder.WebHost.UseKestrel(opt =>
        {
            // The second argument is the fallback port used when the setting gives no value: 5001
            // for HTTPS and 5000 for HTTP.
            int portaHttps = ConvertUtils.ToInt32(builder.Configuration["PortaHttps"], 5001);
            int portaHttp = ConvertUtils.ToInt32(builder.Configuration["PortaHttp"], 5000);

            // Carregar o certificado .pfx
            var caminhoPfx = string.IsNullOrEmpty(builder.Configuration["CaminhoCertificadoPfx"]) ? AppDomain.CurrentDomain.BaseDirectory + "drararel.pfx" : builder.Configuration["CaminhoCertificadoPfx"];
            // A missing or empty setting falls back to a built-in password; the certificate is
            // loaded here, so a wrong path or password throws while the host is being configured,
            // before any request is served.
            var senhaCertificado = string.IsNullOrEmpty(builder.Configuration["SenhaCertificadoPfx"]) ? "CERTIFICATE_PASSWORD_PLACEHOLDER" : builder.Configuration["SenhaCertificadoPfx"];
            var certificate = new X509Certificate2(caminhoPfx, senhaCertificado);

            // Configurar Kestrel para HTTPS
            opt.ListenAnyIP(portaHttps, listenOptions =>
            {
                listenOptions.UseHttps(certificate); // Usar o certificado .pfx
            });

            // Configurar Kestrel para HTTP sem TLS
            opt.ListenAnyIP(portaHttp, listenOptions =>
            {
                // Sem UseHttps para HTTP
            });
        });
        
        // Configurar o tamanho máximo do corpo da solicitação (por exemplo, 10 MB)
        builder.Services.Configure<FormOptions>(options =>
        {
            // 10485760 is 10 × 1024 × 1024 bytes, and this limit applies to multipart form bodies.
            options.MultipartBodyLengthLimit = 10485760; // 10 MB
        });
        
        // Both the context and its options are scoped, so each request gets its own
        // EntitiesContext.
        builder.Services.AddDbContext<EntitiesContext>(
            opt => opt.UseFirebird(""), ServiceLifetime.Scoped, ServiceLifetime.Scoped);

        // Hands the service collection to the wrapper for the remaining application registrations.
        ConfigureServicesWrapper.ConfigureServices(builder.Services);

        // Registers the accessor that is resolved after Build and handed to WebHelpers.
        builder.Services.AddHttpContextAccessor();

        builder.Services.AddControllers().
            AddJsonOptions(options =>
            {
                // IgnoreCycles writes null in place of a reference that would loop back to an
                // object already being written, so entity graphs with back-references serialize
                // instead of throwing.
                options.JsonSerializerOptions.ReferenceHandler = System.Text.Json.Serialization.ReferenceHandler.IgnoreCycles;
            });

        // Learn more about configuring Swagger/OpenAPI at https://aka.ms/aspnetcore/swashbuckle
        builder.Services.AddEndpointsApiExplorer();
        builder.Services.AddSwaggerGen(c => {
            c.SwaggerDoc("v1", new OpenApiInfo { Title = "VisualContabAPI", Version = "v1" });
            // Defines a Bearer scheme read from the Authorization header so Swagger UI can attach
            // a token; the requirement below applies it to every operation in the document.
            c.AddSecurityDefinition("Bearer", new OpenApiSecurityScheme
            {
                Name = "Authorization",
                Type = SecuritySchemeType.ApiKey,
                Scheme = "Bearer",
                BearerFormat = "JWT",
                In = ParameterLocation.Header,
                Description = "JWT Authorization header using the Bearer scheme",
            });
            c.AddSecurityRequirement(new OpenApiSecurityRequirement
            {
            {
                new OpenApiSecurityScheme{Reference = new OpenApiReference{ Type=ReferenceType.SecurityScheme, Id="Bearer"}},
                new string[]{}
            }
            });
        });

        // The policy name matches the EnableCors attributes on the controllers and the UseCors
        // call below, and the policy admits any origin, method and header.
        builder.Services.AddCors(options =>
        {
            options.AddPolicy(name: MyAllowSpecificOrigins,
                            policy =>
                            {
                                policy.AllowAnyOrigin()
                                        .AllowAnyMethod()
                                        .AllowAnyHeader();
                            });
        });

        // A single mapper built from MappingProfile is registered as a singleton and shared by
        // every request.
        var mapperConfig = new MapperConfiguration(mc =>
        {
            mc.AddProfile(new MappingProfile());
        });

        IMapper mapper = mapperConfig.CreateMapper();
        builder.Services.AddSingleton(mapper);



        builder.Services.AddAuthentication("Bearer")
                .AddJwtBearer(options =>
                {
                    // Issuer, audience and signing key must match the values SegurancaController
                    // signs with; a ClockSkew of zero rejects a token as soon as its expiry
                    // passes, removing the default five-minute grace period.
                    options.TokenValidationParameters = new TokenValidationParameters
                    {
                        ValidateIssuer = true,
                        ValidateAudience = true,
                        ValidateLifetime = true,
                        ValidateIssuerSigningKey = true,
                        ValidIssuer = "AlgumIssuer",
                        ValidAudience = "AlgumaAudience",
                        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes("JWT_SIGNING_KEY_PLACEHOLDER_AT_LEAST_32_BYTES_LONG")),
                        ClockSkew = TimeSpan.Zero
                    };
                });

                var app = builder.Build();

        // CORS runs first so its headers are applied before any later middleware can end the
        // request.
        app.UseCors(MyAllowSpecificOrigins);

        // Configure the HTTP request pipeline.
        app.UseSwagger();
        app.UseSwaggerUI();

        // Requests that arrived over plain HTTP get a redirect to HTTPS when the HTTPS port can be
        // determined.
        app.UseHttpsRedirection();

        // Authentication must come before authorization so that [Authorize] sees the principal
        // built from the Bearer token.
        app.UseAuthentication();
        app.UseAuthorization();

        app.MapControllers();

        // IHttpContextAccessor resolves the current request's context on each access, so one
        // instance taken from the root provider serves every request.
        WebHelpers.Configure(app.Services.GetRequiredService<IHttpContextAccessor>());

        app.Run();
    }
}
