-- Kiosk tables (KioskoSuperNOMINA): the tables the kiosk writes through NHibernate (006 src/Mappings).
-- Run by BaseDatosDAO.CrearTablas as one batch; every table is created only when missing, so running the
-- script again does nothing. Foreign keys follow the many-to-ones of the mappings (deleting a row that others
-- use fails with error 547). Dates that are not nullable in the entities are datetime2: NHibernate stores an
-- unset DateTime as 0001-01-01, which datetime cannot hold. tblBaseDatos and tblUsuariosIp are created by the
-- program itself.

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblConfiguracionGlobal]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblConfiguracionGlobal](
	[campo] [varchar](100) NOT NULL PRIMARY KEY,
	[valor] [varchar](max) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblPerfil]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblPerfil](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[Nivel] [int] NOT NULL
)
END

-- The employees' profile: a self-registered user gets the profile whose Id is ConfiguracionGlobal.config's
-- Empleados/Perfil, 2 by default (ServiciosPerfil.VerificiaConfiguracion, ObtenerPerfilEmpleado); Nivel 1 is
-- the employees' level.
IF NOT EXISTS (SELECT * FROM [dbo].[tblPerfil] WHERE [Id] = 2)
BEGIN
SET IDENTITY_INSERT [dbo].[tblPerfil] ON;
INSERT INTO [dbo].[tblPerfil] ([Id], [Clave], [Nombre], [Nivel]) VALUES (2, 2, 'Empleados', 1);
SET IDENTITY_INSERT [dbo].[tblPerfil] OFF;
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblPerfilMenu]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblPerfilMenu](
	[IdPerfil] [int] NOT NULL REFERENCES [dbo].[tblPerfil] ([Id]),
	[IdMenu] [int] NOT NULL,
	[Mantenimiento] [bit] NOT NULL,
	[Consulta] [bit] NOT NULL,
	[Habilitado] [bit] NOT NULL,
	[Oculto] [bit] NOT NULL
)
END

-- The native SQL of ServiciosUsuario names id, clave, password, email, telefono, celular, nextel and msn.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblUsuario]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblUsuario](
	[id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[password] [varchar](100) NULL,
	[email] [varchar](150) NULL,
	[telefono] [varchar](50) NULL,
	[celular] [varchar](50) NULL,
	[nextel] [varchar](50) NULL,
	[msn] [varchar](150) NULL,
	[Estatus] [int] NOT NULL,
	[EsSupervisor] [bit] NOT NULL,
	[EsEmpleado] [bit] NOT NULL,
	[IdPerfil] [int] NULL REFERENCES [dbo].[tblPerfil] ([Id]),
	[IdSupervisorVacaciones1] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorVacaciones2] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorVacaciones3] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorVacaciones4] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorVacaciones5] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncidencias1] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncidencias2] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncidencias3] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncidencias4] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncidencias5] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorFiniquitos1] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorFiniquitos2] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorFiniquitos3] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorFiniquitos4] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorFiniquitos5] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncapacidades1] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncapacidades2] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncapacidades3] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncapacidades4] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorIncapacidades5] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[EsAdministradorFiniquitos] [bit] NOT NULL,
	[EsAdministradorIncidencias] [bit] NOT NULL,
	[EsAdministradorVacaciones] [bit] NOT NULL,
	[EsAdministradorIncapacidades] [bit] NOT NULL,
	[FechaRecordarContrasena] [datetime2] NOT NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblAgrupacion]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblAgrupacion](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblBanco]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblBanco](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblCausaBajaFiniquito]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblCausaBajaFiniquito](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblCentroCostoKiosko]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblCentroCostoKiosko](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblControl]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblControl](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblDiaLaborable]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblDiaLaborable](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblEstadoCivil]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblEstadoCivil](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblFormaPago]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblFormaPago](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblIncidencia]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblIncidencia](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblPuesto]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblPuesto](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblSecuela]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblSecuela](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblTipoDescuentoInfonavit]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblTipoDescuentoInfonavit](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblTipoIncapacidad]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblTipoIncapacidad](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblTipoIntegracion]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblTipoIntegracion](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblTipoVivienda]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblTipoVivienda](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblZona]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblZona](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblDepartamentoKiosko]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblDepartamentoKiosko](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[IdCentroCosto] [int] NULL REFERENCES [dbo].[tblCentroCostoKiosko] ([Id])
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblClaseLaboral]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblClaseLaboral](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[Dias] [varchar](max) NULL,
	[Tipo] [int] NOT NULL,
	[Opciones] [varchar](255) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblCatalogoPeriodos]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblCatalogoPeriodos](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Tipo] [int] NOT NULL,
	[Numero] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[Inicio] [datetime2] NOT NULL,
	[Fin] [datetime2] NOT NULL,
	[Mes] [int] NOT NULL,
	[Mesp] [varchar](50) NULL,
	[Anio] [int] NOT NULL,
	[Activo] [int] NOT NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblConfiguracionCorreoElectronico]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblConfiguracionCorreoElectronico](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ServidorSMTP] [varchar](150) NULL,
	[PuertoSMTP] [int] NOT NULL,
	[SSL] [bit] NOT NULL,
	[CuentaCorreo] [varchar](150) NULL,
	[UsuarioCorreo] [varchar](150) NULL,
	[PasswordCorreo] [varchar](150) NULL,
	[AsuntoCorreo] [varchar](255) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblCorreoElectronico]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblCorreoElectronico](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[Correo] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblIncidenciasPerfil]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblIncidenciasPerfil](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[IdPerfil] [int] NOT NULL,
	[EsAnual] [bit] NOT NULL,
	[FormaCaptura] [int] NOT NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblLog]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblLog](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IdUsuario] [int] NOT NULL,
	[NombreUsuario] [varchar](150) NULL,
	[Pantalla] [varchar](150) NULL,
	[Descripcion] [varchar](max) NULL,
	[Fecha] [datetime2] NOT NULL,
	[Ip] [varchar](50) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblReciboAceptado]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblReciboAceptado](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IdUsuario] [int] NOT NULL,
	[Anio] [int] NOT NULL,
	[Mes] [int] NOT NULL,
	[PeriodoTipo] [int] NOT NULL,
	[PeriodoNumero] [int] NOT NULL,
	[AnioNomina] [int] NOT NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblDiaFestivo]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblDiaFestivo](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblDiaFestivoDetalle]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblDiaFestivoDetalle](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IdDiaFestivo] [int] NULL REFERENCES [dbo].[tblDiaFestivo] ([Id]),
	[Fecha] [datetime2] NOT NULL,
	[Motivo] [varchar](255) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblDireccion]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblDireccion](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Pais] [int] NULL,
	[PaisNombre] [varchar](150) NULL,
	[CodigoPostal] [varchar](10) NULL,
	[Calle] [varchar](150) NULL,
	[Colonia] [varchar](150) NULL,
	[Ciudad] [varchar](150) NULL,
	[Municipio] [varchar](150) NULL,
	[Estado] [int] NULL,
	[EstadoNombre] [varchar](150) NULL,
	[EntreCalle] [varchar](255) NULL,
	[Telefono] [varchar](50) NULL,
	[Internet] [varchar](150) NULL,
	[NumeroInterior] [varchar](20) NULL,
	[NumeroExterior] [varchar](20) NULL,
	[Rfc] [varchar](20) NULL,
	[Nombre] [varchar](150) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblEmpleadoKiosko]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblEmpleadoKiosko](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[FechaIngreso] [datetime2] NOT NULL,
	[ApellidoPaterno] [varchar](150) NULL,
	[ApellidoMaterno] [varchar](150) NULL,
	[Nombre] [varchar](150) NULL,
	[RFC] [varchar](20) NULL,
	[NumeroSeguroSocial] [varchar](20) NULL,
	[CURP] [varchar](20) NULL,
	[IdDireccion] [int] NULL REFERENCES [dbo].[tblDireccion] ([Id]),
	[RegistroPatronal] [varchar](20) NULL,
	[SalarioDiario] [decimal](18, 2) NOT NULL,
	[IdZona] [int] NULL REFERENCES [dbo].[tblZona] ([Id]),
	[IdDiaLaborable] [int] NULL REFERENCES [dbo].[tblDiaLaborable] ([Id]),
	[IdTipoIntegracion] [int] NULL REFERENCES [dbo].[tblTipoIntegracion] ([Id]),
	[IdBanco] [int] NULL REFERENCES [dbo].[tblBanco] ([Id]),
	[IdClaseLaboral] [int] NULL REFERENCES [dbo].[tblClaseLaboral] ([Id]),
	[IdFormaPago] [int] NULL REFERENCES [dbo].[tblFormaPago] ([Id]),
	[Cuenta] [varchar](30) NULL,
	[Sucursal] [varchar](50) NULL,
	[IdAgrupacion] [int] NULL REFERENCES [dbo].[tblAgrupacion] ([Id]),
	[IdCentroCosto] [int] NULL REFERENCES [dbo].[tblCentroCostoKiosko] ([Id]),
	[IdDepartamento] [int] NULL REFERENCES [dbo].[tblDepartamentoKiosko] ([Id]),
	[IdPuesto] [int] NULL REFERENCES [dbo].[tblPuesto] ([Id]),
	[NumeroCredito] [bigint] NOT NULL,
	[ValorDescuento] [decimal](18, 4) NOT NULL,
	[IniciaDescuento] [datetime] NULL,
	[IdTipoDescuentoInfonavit] [int] NULL REFERENCES [dbo].[tblTipoDescuentoInfonavit] ([Id]),
	[FechaNacimiento] [datetime] NULL,
	[LugarNacimiento] [varchar](150) NULL,
	[NombrePadre] [varchar](150) NULL,
	[NombreMadre] [varchar](150) NULL,
	[CuentaBanco] [varchar](30) NULL,
	[UnidadMedicinaFamiliar] [varchar](50) NULL,
	[IdTipoVivienda] [int] NULL REFERENCES [dbo].[tblTipoVivienda] ([Id]),
	[SexoMasculino] [bit] NOT NULL,
	[IdEstadoCivil] [int] NULL REFERENCES [dbo].[tblEstadoCivil] ([Id]),
	[Estado] [int] NOT NULL,
	[ContactoEmergencia] [varchar](150) NULL,
	[TipoSangre] [varchar](10) NULL,
	[Alergias] [varchar](255) NULL,
	[FechaBaja] [datetime] NULL,
	[SaldoVAC] [int] NOT NULL,
	[Telefono] [varchar](50) NULL,
	[Celular] [varchar](50) NULL,
	[TelefonoContactar] [varchar](50) NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblEmpleadoMovimientoIMSS]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblEmpleadoMovimientoIMSS](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Fecha] [datetime2] NOT NULL,
	[Tipo] [varchar](10) NULL,
	[Sueldo] [decimal](18, 2) NOT NULL,
	[SDI] [decimal](18, 2) NOT NULL,
	[Motivo] [int] NOT NULL,
	[Estatus] [int] NOT NULL,
	[Anio] [int] NOT NULL,
	[IdEmpleado] [int] NULL REFERENCES [dbo].[tblEmpleadoKiosko] ([Id])
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblEmpleadosMovimientosVAC]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblEmpleadosMovimientosVAC](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IdEmpleado] [int] NULL REFERENCES [dbo].[tblEmpleadoKiosko] ([Id]),
	[Periodo] [int] NOT NULL,
	[Proceso] [int] NOT NULL,
	[Anterior] [int] NOT NULL,
	[Actual] [int] NOT NULL,
	[Disfrutadas] [int] NOT NULL,
	[PorDisfrutar] [decimal](18, 2) NOT NULL,
	[Canceladas] [int] NOT NULL,
	[Saldo] [int] NOT NULL,
	[Usuario] [int] NOT NULL,
	[Fecha] [datetime2] NOT NULL
)
END

-- IdEmpleado holds the payroll employee number ([Catalogo Empleados].NTRAB); no foreign key to the payroll tables.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblSolicitudFiniquito]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblSolicitudFiniquito](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[IdEmpleado] [int] NULL,
	[IdCausaBajaFiniquito] [int] NULL REFERENCES [dbo].[tblCausaBajaFiniquito] ([Id]),
	[TipoUrgente] [bit] NOT NULL,
	[HoraEntrega] [datetime] NULL,
	[HoraUrgente] [varchar](20) NULL,
	[EsIndemnizacion] [bit] NOT NULL,
	[PorcentajeIndemnizacion] [decimal](18, 2) NOT NULL,
	[SalarioFiniquito] [decimal](18, 2) NOT NULL,
	[Es3MesesSueldo] [bit] NOT NULL,
	[Es20DiasPorAnio] [bit] NOT NULL,
	[EsPrimaAntiguedad] [bit] NOT NULL,
	[Comentario] [varchar](max) NULL,
	[FechaAlta] [datetime] NULL,
	[FechaCambio] [datetime] NULL,
	[FechaBaja] [datetime] NULL,
	[IdCodigoPersona] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdUsuarioAutoriza] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[FechaAutorizacion] [datetime] NULL,
	[Estado] [int] NOT NULL,
	[FechaFin] [datetime] NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblSolicitudIncapacidad]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblSolicitudIncapacidad](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IdEmpleado] [int] NULL,
	[FechaExpedicion] [datetime2] NOT NULL,
	[FechaAplicacion] [datetime2] NOT NULL,
	[Dias] [decimal](18, 2) NOT NULL,
	[FechaFin] [datetime2] NOT NULL,
	[IdTipoIncapacidad] [int] NULL REFERENCES [dbo].[tblTipoIncapacidad] ([Id]),
	[EsRecaida] [bit] NOT NULL,
	[IdSecuela] [int] NULL REFERENCES [dbo].[tblSecuela] ([Id]),
	[IdControl] [int] NULL REFERENCES [dbo].[tblControl] ([Id]),
	[Serie] [varchar](20) NULL,
	[Comentario] [varchar](max) NULL,
	[FechaAlta] [datetime] NULL,
	[FechaCambio] [datetime] NULL,
	[FechaBaja] [datetime] NULL,
	[IdCodigoPersona] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdUsuarioAutoriza] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[FechaAutorizacion] [datetime2] NOT NULL,
	[Estado] [int] NOT NULL
)
END

IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblSolicitudIncidencia]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblSolicitudIncidencia](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[Fecha] [datetime2] NOT NULL,
	[FechaInicio] [datetime] NULL,
	[Cantidad] [decimal](18, 2) NOT NULL,
	[IdIncidencia] [int] NULL REFERENCES [dbo].[tblIncidencia] ([Id]),
	[Comentario] [varchar](max) NULL,
	[FechaAlta] [datetime] NULL,
	[FechaCambio] [datetime] NULL,
	[FechaBaja] [datetime] NULL,
	[IdCodigoPersona] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorAutoriza] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdUsuarioNotificar] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdUsuarioAlta] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[Periodo] [int] NOT NULL,
	[FechaAutorizacion] [datetime] NULL,
	[ComentarioRechazado] [varchar](max) NULL,
	[Estado] [int] NOT NULL
)
END

-- Lunes..Domingo hold the DiasDescanso component, which the one-day rows that ServiciosSolicitudVacacion books
-- do not carry: NHibernate writes NULL for all of them.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tblSolicitudVacacion]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[tblSolicitudVacacion](
	[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Clave] [int] NOT NULL,
	[IdEmpleado] [int] NULL,
	[ClaveEmpleado] [int] NOT NULL,
	[Nombre] [varchar](150) NULL,
	[FechaInicio] [datetime] NULL,
	[FechaFin] [datetime] NULL,
	[DiasTotal] [int] NOT NULL,
	[DiasSeptimo] [int] NOT NULL,
	[Lunes] [bit] NULL,
	[Martes] [bit] NULL,
	[Miercoles] [bit] NULL,
	[Jueves] [bit] NULL,
	[Viernes] [bit] NULL,
	[Sabado] [bit] NULL,
	[Domingo] [bit] NULL,
	[Saldo] [decimal](18, 2) NOT NULL,
	[DiasCorresponden] [decimal](18, 2) NOT NULL,
	[FechaCaptura] [datetime] NULL,
	[IdUsuarioAutoriza] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[FechaAutorizacion] [datetime] NULL,
	[ComentarioRechazado] [varchar](max) NULL,
	[Estado] [int] NOT NULL,
	[Respuestas] [varchar](max) NULL,
	[Comentario] [varchar](max) NULL,
	[FechaAlta] [datetime] NULL,
	[FechaCambio] [datetime] NULL,
	[FechaBaja] [datetime] NULL,
	[IdCodigoPersona] [int] NULL REFERENCES [dbo].[tblUsuario] ([id]),
	[IdSupervisorAutoriza] [int] NULL REFERENCES [dbo].[tblUsuario] ([id])
)
END
