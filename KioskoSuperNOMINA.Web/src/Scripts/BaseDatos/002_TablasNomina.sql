-- Payroll tables (SuperNOMINA) that the kiosk reads, in the naming of [Catalogo Empleados]. Only the columns
-- the mappings (006 src/Mappings) and the given SQL use. Value columns are NOT NULL with a default, because
-- the mapped properties are not nullable. Every table is created only when missing.

-- Empleado and EmpleadoRecibo. NTRAB employee number, NVIGENTE current (1/0), NFNACIMIENTO birth date, NEMPFECA hire date.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Catalogo Empleados]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Catalogo Empleados](
	[NTRAB] [int] NOT NULL PRIMARY KEY,
	[NNOMBRE] [varchar](150) NULL,
	[NFNACIMIENTO] [datetime] NOT NULL DEFAULT ('19000101'),
	[NEMPFECA] [datetime] NOT NULL DEFAULT ('19000101'),
	[NESTADONAC] [varchar](10) NULL,
	[NVIGENTE] [bit] NOT NULL DEFAULT (0),
	[NPRIMAVAC] [varchar](20) NULL,
	[NNOMI] [int] NOT NULL DEFAULT (0),
	[NCCTO] [int] NOT NULL DEFAULT (0),
	[NDEP] [int] NOT NULL DEFAULT (0),
	[NTARJETA] [varchar](30) NULL,
	[NRFC] [varchar](20) NULL,
	[NFECANT] [datetime] NOT NULL DEFAULT ('19000101'),
	[NEMPFECB] [datetime] NOT NULL DEFAULT ('19000101'),
	[NFECA] [datetime] NOT NULL DEFAULT ('19000101'),
	[NDIGITO] [varchar](5) NULL,
	[NCURP] [varchar](20) NULL,
	[NIMSS] [varchar](20) NULL,
	[NSALINT] [decimal](18, 2) NOT NULL DEFAULT (0),
	[NSUELDO] [decimal](18, 2) NOT NULL DEFAULT (0),
	[NFPAGO] [int] NULL
)
END

-- Accumulated payroll: HistoricoNominaDTO (key IPYEAR..ACONS), Recibo and ConceptoRecibo (by row number ID).
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Historico Nomina]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Historico Nomina](
	[ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IPYEAR] [int] NOT NULL,
	[IPMES] [int] NOT NULL,
	[IPTIPO] [int] NOT NULL,
	[IPNO] [int] NOT NULL,
	[ATRAB] [int] NOT NULL,
	[ACONC] [int] NOT NULL,
	[ACONS] [int] NOT NULL DEFAULT (0),
	[ANOMI] [int] NOT NULL DEFAULT (0),
	[AIMPO] [decimal](18, 2) NOT NULL DEFAULT (0),
	[AUNSA] [decimal](18, 2) NOT NULL DEFAULT (0),
	[AINICIO] [datetime] NULL,
	[ACCTO] [int] NOT NULL DEFAULT (0),
	[ADEP] [int] NOT NULL DEFAULT (0),
	[ACATEGORIA] [int] NOT NULL DEFAULT (0),
	[ATURNO] [int] NOT NULL DEFAULT (0),
	[ANORMALES] [varchar](50) NULL,
	[ACONTRATO] [varchar](50) NULL,
	[ACONTRATISTA] [int] NOT NULL DEFAULT (0),
	[AMUSUARIO] [int] NOT NULL DEFAULT (0),
	[AMFECHA] [int] NOT NULL DEFAULT (0),
	UNIQUE ([IPYEAR], [IPMES], [IPTIPO], [IPNO], [ATRAB], [ACONC], [ACONS])
)
END

-- Periodo.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Catalogo Periodos]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Catalogo Periodos](
	[ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IPYEAR] [int] NOT NULL,
	[IPMES] [int] NOT NULL,
	[IPTIPO] [int] NOT NULL,
	[IPNO] [int] NOT NULL,
	[NOMBRE] [varchar](150) NULL,
	UNIQUE ([IPYEAR], [IPMES], [IPTIPO], [IPNO])
)
END

-- Concepto (CLAVE = ACONC).
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Catalogo Conceptos]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Catalogo Conceptos](
	[CLAVE] [int] NOT NULL PRIMARY KEY,
	[NOMBRE] [varchar](150) NULL
)
END

-- Nomina (CLAVE = ANOMI).
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Catalogo Nominas]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Catalogo Nominas](
	[CLAVE] [int] NOT NULL PRIMARY KEY,
	[NOMBRE] [varchar](150) NULL
)
END

-- CentroCosto (NIVEL 1, CLAVE '007') and Departamento (NIVEL 2, CLAVE '007 012').
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Catalogo Centros Costo]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Catalogo Centros Costo](
	[CLAVE] [varchar](20) NOT NULL PRIMARY KEY,
	[NIVEL] [int] NOT NULL DEFAULT (0),
	[NOMBRE] [varchar](150) NULL
)
END

-- Empresa (one row).
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Empresa]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Empresa](
	[CLAVE] [int] NOT NULL PRIMARY KEY,
	[NOMBRE] [varchar](150) NULL,
	[RFC] [varchar](20) NULL,
	[CUENTA] [varchar](30) NULL
)
END

-- ConfiguracionEmpresa: CAMPO e.g. ERFC1, CCDP_FMTO.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Configuracion Empresa]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Configuracion Empresa](
	[CAMPO] [varchar](30) NOT NULL PRIMARY KEY,
	[VALOR] [varchar](max) NULL
)
END

-- VacacionSaldo: one row per employee.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Saldo Vacaciones]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Saldo Vacaciones](
	[ATRAB] [int] NOT NULL PRIMARY KEY,
	[AUNSA] [decimal](18, 2) NOT NULL DEFAULT (0),
	[AIMPO] [decimal](18, 2) NOT NULL DEFAULT (0)
)
END

-- ReciboElectronico: one row per stamped slip.
IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Recibos Electronicos]') AND type in (N'U'))
BEGIN
CREATE TABLE [dbo].[Recibos Electronicos](
	[UUID] [varchar](40) NOT NULL PRIMARY KEY,
	[IPYEAR] [int] NOT NULL DEFAULT (0),
	[IPMES] [int] NOT NULL DEFAULT (0),
	[IPTIPO] [int] NOT NULL DEFAULT (0),
	[IPNO] [int] NOT NULL DEFAULT (0),
	[ATRAB] [int] NULL,
	[XML] [varchar](max) NULL,
	[TOTAL] [decimal](18, 2) NOT NULL DEFAULT (0),
	[EMISORRFC] [varchar](20) NULL,
	[RECEPTORRFC] [varchar](20) NULL,
	[NOMBREARCHIVO] [varchar](255) NULL
)
END
